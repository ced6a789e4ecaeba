// Stand-in for the Telerik list view that no package registry serves: the items of ItemsSource,
// each shown by ItemTemplate, laid out in SpanCount columns of a plain Xamarin.Forms Grid.
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls.ListView
{
    public class ListViewTemplateCell : ViewCell
    {
    }

    public class ListViewGridLayout
    {
        public int SpanCount { get; set; } = 1;
    }

    public class RadListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = Telerik.XamarinForms.Primitives.ItemsSource.Create<RadListView>(list => list.Build());
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RadListView), null, propertyChanged: (b, o, n) => ((RadListView)b).Build());

        ListViewGridLayout layoutDefinition = new ListViewGridLayout();

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public ListViewGridLayout LayoutDefinition { get => layoutDefinition; set { layoutDefinition = value; Build(); } }

        /// <summary>
        /// All items are created at once into a plain Grid with no scrolling or selection, unlike
        /// Telerik's RadListView, which scrolls its items and supports selecting them.
        /// </summary>
        void Build()
        {
            var grid = new Grid();
            if (ItemTemplate != null && ItemsSource != null)
            {
                var span = System.Math.Max(LayoutDefinition.SpanCount, 1);
                foreach (var (item, index) in ItemsSource.Cast<object>().Select((item, index) => (item, index)))
                {
                    var content = ItemTemplate.CreateContent();
                    var view = content is ViewCell cell ? cell.View : (View)content;
                    if (content is ViewCell owner)
                        owner.View = null;
                    view.BindingContext = item;
                    grid.Children.Add(view, index % span, index / span);
                }
            }
            Content = grid;
        }
    }
}
