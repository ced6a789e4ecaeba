// Stand-in for the Telerik primitives that no package registry serves: the border, busy indicator,
// popup, path and check box that the app's views use, built on plain Xamarin.Forms views.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Telerik.XamarinForms.Primitives
{
    public class RadBorder : Frame
    {
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create(nameof(BorderThickness), typeof(Thickness), typeof(RadBorder), new Thickness(1));

        public RadBorder()
        {
            Padding = 0;
            HasShadow = false;
        }

        /// <summary>
        /// Stored but never drawn here, since the Frame underneath has no border thickness, while
        /// Telerik's border draws with this thickness.
        /// </summary>
        public Thickness BorderThickness { get => (Thickness)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
    }

    public enum AnimationType { Animation1, Animation2, Animation3, Animation4, Animation5, Animation6, Animation7, Animation8, Animation9, Animation10 }

    /// <summary>Shows a running activity indicator, sized and coloured by the animation settings, while IsBusy.</summary>
    public class RadBusyIndicator : ContentView
    {
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator), false);
        public static readonly BindableProperty AnimationTypeProperty = BindableProperty.Create(nameof(AnimationType), typeof(AnimationType), typeof(RadBusyIndicator), AnimationType.Animation1);
        public static readonly BindableProperty AnimationContentColorProperty = BindableProperty.Create(nameof(AnimationContentColor), typeof(Color), typeof(RadBusyIndicator), Color.Default);
        public static readonly BindableProperty AnimationContentWidthRequestProperty = BindableProperty.Create(nameof(AnimationContentWidthRequest), typeof(double), typeof(RadBusyIndicator), -1d);
        public static readonly BindableProperty AnimationContentHeightRequestProperty = BindableProperty.Create(nameof(AnimationContentHeightRequest), typeof(double), typeof(RadBusyIndicator), -1d);

        /// <summary>
        /// The indicator plays no animation chosen by AnimationType, which is never read here, and
        /// setting Content replaces it, while Telerik's busy indicator plays the chosen animation
        /// and shows its Content when not busy.
        /// </summary>
        public RadBusyIndicator()
        {
            var indicator = new ActivityIndicator();
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(IsBusy), source: this));
            indicator.SetBinding(ActivityIndicator.ColorProperty, new Binding(nameof(AnimationContentColor), source: this));
            indicator.SetBinding(WidthRequestProperty, new Binding(nameof(AnimationContentWidthRequest), source: this));
            indicator.SetBinding(HeightRequestProperty, new Binding(nameof(AnimationContentHeightRequest), source: this));
            Content = indicator;
        }

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }
        public AnimationType AnimationType { get => (AnimationType)GetValue(AnimationTypeProperty); set => SetValue(AnimationTypeProperty, value); }
        public Color AnimationContentColor { get => (Color)GetValue(AnimationContentColorProperty); set => SetValue(AnimationContentColorProperty, value); }
        public double AnimationContentWidthRequest { get => (double)GetValue(AnimationContentWidthRequestProperty); set => SetValue(AnimationContentWidthRequestProperty, value); }
        public double AnimationContentHeightRequest { get => (double)GetValue(AnimationContentHeightRequestProperty); set => SetValue(AnimationContentHeightRequestProperty, value); }
    }

    public interface IPopupHost
    {
        void OpenPopup();
        void ClosePopup();
    }

    public enum PlacementMode { Center, Top, Bottom, Left, Right }

    /// <summary>
    /// A popup attached to a host ContentView. While open, the host shows its own content under an
    /// overlay of OutsideBackgroundColor with the popup on top; a tap on the overlay closes a
    /// popup that is not modal. The popup takes the host's BindingContext.
    /// </summary>
    public class RadPopup : ContentView
    {
        public static readonly BindableProperty PopupProperty = BindableProperty.CreateAttached("Popup", typeof(RadPopup), typeof(RadPopup), null, propertyChanged: OnPopupChanged);
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(RadPopup), false, propertyChanged: (b, o, n) => ((RadPopup)b).Show((bool)n));
        public static readonly BindableProperty IsModalProperty = BindableProperty.Create(nameof(IsModal), typeof(bool), typeof(RadPopup), false);
        public static readonly BindableProperty PlacementProperty = BindableProperty.Create(nameof(Placement), typeof(PlacementMode), typeof(RadPopup), PlacementMode.Center);
        public static readonly BindableProperty OutsideBackgroundColorProperty = BindableProperty.Create(nameof(OutsideBackgroundColor), typeof(Color), typeof(RadPopup), Color.Transparent);

        ContentView host;
        View hostContent;

        public static RadPopup GetPopup(BindableObject view) => (RadPopup)view.GetValue(PopupProperty);
        public static void SetPopup(BindableObject view, RadPopup popup) => view.SetValue(PopupProperty, popup);

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public bool IsModal { get => (bool)GetValue(IsModalProperty); set => SetValue(IsModalProperty, value); }
        public PlacementMode Placement { get => (PlacementMode)GetValue(PlacementProperty); set => SetValue(PlacementProperty, value); }
        public Color OutsideBackgroundColor { get => (Color)GetValue(OutsideBackgroundColorProperty); set => SetValue(OutsideBackgroundColorProperty, value); }

        static void OnPopupChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popup = (RadPopup)newValue;
            // Any host that is not a ContentView makes this cast throw, while Telerik attaches
            // popups to other views such as buttons.
            popup.host = (ContentView)bindable;
            SetInheritedBindingContext(popup, bindable.BindingContext);
            bindable.BindingContextChanged += (s, e) => SetInheritedBindingContext(popup, bindable.BindingContext);
        }

        void Show(bool open)
        {
            if (open && hostContent == null)
            {
                hostContent = host.Content;
                var overlay = new BoxView { Color = OutsideBackgroundColor };
                overlay.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { if (!IsModal) IsOpen = false; }) });
                // Every placement other than Center only puts the popup at the host's top left
                // here, while Telerik places it above, below or beside its target.
                HorizontalOptions = VerticalOptions = Placement == PlacementMode.Center ? LayoutOptions.Center : LayoutOptions.Start;
                host.Content = new Grid { Children = { hostContent, overlay, this } };
            }
            else if (!open && hostContent != null)
            {
                ((Grid)host.Content).Children.Clear();
                host.Content = hostContent;
                hostContent = null;
                SetInheritedBindingContext(this, host.BindingContext);
            }
        }
    }

    /// <summary>Draws its Geometry, filled with the inherited Fill brush.</summary>
    public class RadPath : Path
    {
        public static readonly BindableProperty GeometryProperty = BindableProperty.Create(nameof(Geometry), typeof(Geometry), typeof(RadPath), null, propertyChanged: (b, o, n) => ((RadPath)b).Data = (Geometry)n);

        public Geometry Geometry { get => (Geometry)GetValue(GeometryProperty); set => SetValue(GeometryProperty, value); }
    }

    public class RadCheckBox : CheckBox
    {
    }

    /// <summary>The ItemsSource property of the list stand-ins: calls changed when it is set and when its collection changes.</summary>
    public static class ItemsSource
    {
        public static BindableProperty Create<T>(Action<T> changed) where T : BindableObject
        {
            var handlers = new ConditionalWeakTable<BindableObject, NotifyCollectionChangedEventHandler>();
            return BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(T), null, propertyChanged: (b, o, n) =>
            {
                var handler = handlers.GetValue(b, owner => (sender, e) => changed((T)owner));
                if (o is INotifyCollectionChanged oldItems)
                    oldItems.CollectionChanged -= handler;
                if (n is INotifyCollectionChanged newItems)
                    newItems.CollectionChanged += handler;
                changed((T)b);
            });
        }
    }
}
