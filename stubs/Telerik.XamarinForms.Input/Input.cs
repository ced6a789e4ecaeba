// Stand-in for the Telerik input controls that no package registry serves: entry, button,
// numeric input, shape rating and the circle geometry, built on plain Xamarin.Forms views.
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Telerik.XamarinForms.Input
{
    public class BorderStyle
    {
        public Color BorderColor { get; set; }
        public Thickness BorderThickness { get; set; }
    }

    /// <summary>An Entry whose watermark (placeholder) colour and border are styleable.</summary>
    public class RadEntry : Entry
    {
        public static readonly BindableProperty WatermarkTextColorProperty = BindableProperty.Create(nameof(WatermarkTextColor), typeof(Color), typeof(RadEntry), Color.Default, propertyChanged: (b, o, n) => ((Entry)b).PlaceholderColor = (Color)n);
        public static readonly BindableProperty BorderStyleProperty = BindableProperty.Create(nameof(BorderStyle), typeof(BorderStyle), typeof(RadEntry), null);

        public Color WatermarkTextColor { get => (Color)GetValue(WatermarkTextColorProperty); set => SetValue(WatermarkTextColorProperty, value); }
        /// <summary>
        /// Stored but never drawn here, while Telerik's entry draws its border with this colour and
        /// thickness.
        /// </summary>
        public BorderStyle BorderStyle { get => (BorderStyle)GetValue(BorderStyleProperty); set => SetValue(BorderStyleProperty, value); }
    }

    public class RadButton : Button
    {
        public static readonly BindableProperty HorizontalContentAlignmentProperty = BindableProperty.Create(nameof(HorizontalContentAlignment), typeof(LayoutOptions), typeof(RadButton), LayoutOptions.Center);
        public static readonly BindableProperty VerticalContentAlignmentProperty = BindableProperty.Create(nameof(VerticalContentAlignment), typeof(LayoutOptions), typeof(RadButton), LayoutOptions.Center);

        /// <summary>
        /// Stored but never applied here, while Telerik's button aligns its content by these.
        /// </summary>
        public LayoutOptions HorizontalContentAlignment { get => (LayoutOptions)GetValue(HorizontalContentAlignmentProperty); set => SetValue(HorizontalContentAlignmentProperty, value); }
        public LayoutOptions VerticalContentAlignment { get => (LayoutOptions)GetValue(VerticalContentAlignmentProperty); set => SetValue(VerticalContentAlignmentProperty, value); }
    }

    /// <summary>
    /// A number shown with StringFormat in an entry between a decrease and an increase button that
    /// change it by Step; typed text is parsed in the current culture. Never goes below Minimum.
    /// </summary>
    public class RadNumericInput : ContentView
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(RadNumericInput), 0d, BindingMode.TwoWay, coerceValue: (b, v) => System.Math.Max((double)v, ((RadNumericInput)b).Minimum), propertyChanged: (b, o, n) => ((RadNumericInput)b).ShowValue());
        public static readonly BindableProperty StepProperty = BindableProperty.Create(nameof(Step), typeof(double), typeof(RadNumericInput), 1d);
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(double), typeof(RadNumericInput), double.MinValue, propertyChanged: (b, o, n) => ((RadNumericInput)b).CoerceValue(ValueProperty));
        public static readonly BindableProperty StringFormatProperty = BindableProperty.Create(nameof(StringFormat), typeof(string), typeof(RadNumericInput), "{0}", propertyChanged: (b, o, n) => ((RadNumericInput)b).ShowValue());

        readonly Entry entry = new Entry { Keyboard = Keyboard.Numeric };

        public RadNumericInput()
        {
            entry.TextChanged += (s, e) =>
            {
                if (double.TryParse(e.NewTextValue, NumberStyles.Any, CultureInfo.CurrentCulture, out var typed))
                    Value = typed;
            };
            entry.Unfocused += (s, e) => ShowValue();
            var grid = new Grid { ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto } } };
            grid.Children.Add(new Button { Text = "-", Command = new Command(() => Value -= Step) }, 0, 0);
            grid.Children.Add(entry, 1, 0);
            grid.Children.Add(new Button { Text = "+", Command = new Command(() => Value += Step) }, 2, 0);
            Content = grid;
            ShowValue();
        }

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double Step { get => (double)GetValue(StepProperty); set => SetValue(StepProperty, value); }
        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public string StringFormat { get => (string)GetValue(StringFormatProperty); set => SetValue(StringFormatProperty, value); }

        void ShowValue()
        {
            if (!double.TryParse(entry.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var shown) || shown != Value)
                entry.Text = string.Format(CultureInfo.CurrentCulture, StringFormat ?? "{0}", Value);
        }
    }

    /// <summary>ItemsCount stars of which the first Value are filled; tapping a star sets Value unless IsReadOnly.</summary>
    public class RadShapeRating : ContentView
    {
        public static readonly BindableProperty ItemsCountProperty = BindableProperty.Create(nameof(ItemsCount), typeof(int), typeof(RadShapeRating), 5, propertyChanged: (b, o, n) => ((RadShapeRating)b).Build());
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(RadShapeRating), 0d, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((RadShapeRating)b).Build());
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(RadShapeRating), false, propertyChanged: (b, o, n) => ((RadShapeRating)b).Build());

        public RadShapeRating()
        {
            Build();
        }

        public int ItemsCount { get => (int)GetValue(ItemsCountProperty); set => SetValue(ItemsCountProperty, value); }
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }

        /// <summary>
        /// Stars are text characters here, while Telerik's rating draws its items as shapes.
        /// </summary>
        void Build()
        {
            var stars = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var rating in Enumerable.Range(1, System.Math.Max(ItemsCount, 0)))
            {
                var star = new Label { Text = rating <= Value ? "★" : "☆" };
                if (!IsReadOnly)
                    star.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Value = rating) });
                stars.Children.Add(star);
            }
            Content = stars;
        }
    }

    public static class Geometries
    {
        public static Geometry Circle => new EllipseGeometry(new Point(6, 6), 6, 6);
    }
}
