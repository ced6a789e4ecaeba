// Stand-in for the Telerik chart that no package registry serves: a pie chart shows each data
// point's share of the series total as text, and a legend lists the series' titles.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Chart
{
    public enum ChartSelectionMode { None, Single, Multiple }

    public class ChartBehavior : BindableObject
    {
    }

    public class ChartSelectionBehavior : ChartBehavior
    {
        /// <summary>
        /// The selection modes are only stored and no tap selects anything in this stub, unlike
        /// Telerik's ChartSelectionBehavior, which lets the user select series or data points
        /// according to these modes.
        /// </summary>
        public ChartSelectionMode SeriesSelectionMode { get; set; }
        public ChartSelectionMode DataPointSelectionMode { get; set; }
    }

    /// <summary>Data points come from ItemsSource; the bindings name the item properties to read.</summary>
    public class PieSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = Telerik.XamarinForms.Primitives.ItemsSource.Create<PieSeries>(series => series.Changed?.Invoke());

        internal System.Action Changed;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string ValueBinding { get; set; }
        public string LegendTitleBinding { get; set; }
        public string LabelBinding { get; set; }
        public bool ShowLabels { get; set; } = true;

        internal IEnumerable<object> Items => ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();

        internal static object Read(object item, string property) => item.GetType().GetProperty(property)?.GetValue(item);

        internal double ValueOf(object item) => System.Convert.ToDouble(Read(item, ValueBinding), CultureInfo.InvariantCulture);
    }

    public class RadPieChart : ContentView
    {
        public RadPieChart()
        {
            Series.CollectionChanged += (s, e) =>
            {
                foreach (var series in Series)
                {
                    SetInheritedBindingContext(series, BindingContext);
                    series.Changed = Build;
                }
                Build();
            };
        }

        internal event System.Action Rebuilt;

        public ObservableCollection<PieSeries> Series { get; } = new ObservableCollection<PieSeries>();
        public ObservableCollection<ChartBehavior> ChartBehaviors { get; } = new ObservableCollection<ChartBehavior>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                SetInheritedBindingContext(series, BindingContext);
        }

        /// <summary>
        /// Each data point becomes a text label with its rounded share of the series total rather
        /// than a drawn slice, unlike Telerik's RadPieChart, which draws the pie.
        /// </summary>
        void Build()
        {
            var slices = new StackLayout();
            foreach (var series in Series)
            {
                var total = series.Items.Sum(series.ValueOf);
                foreach (var item in series.Items)
                {
                    var share = total == 0 ? 0 : series.ValueOf(item) / total;
                    var text = share.ToString("P0", CultureInfo.CurrentCulture);
                    slices.Children.Add(new Label { Text = series.ShowLabels ? PieSeries.Read(item, series.LabelBinding) + " " + text : text });
                }
            }
            Content = slices;
            Rebuilt?.Invoke();
        }

        internal IEnumerable<string> LegendTitles => Series.SelectMany(series => series.Items.Select(item => PieSeries.Read(item, series.LegendTitleBinding)?.ToString()));
    }

    /// <summary>Lists the titles of the LegendProvider chart's data points.</summary>
    public class RadLegend : ContentView
    {
        public static readonly BindableProperty LegendProviderProperty = BindableProperty.Create(nameof(LegendProvider), typeof(RadPieChart), typeof(RadLegend), null, propertyChanged: (b, o, n) => ((RadLegend)b).OnProviderChanged((RadPieChart)n));

        public RadPieChart LegendProvider { get => (RadPieChart)GetValue(LegendProviderProperty); set => SetValue(LegendProviderProperty, value); }

        void OnProviderChanged(RadPieChart chart)
        {
            chart.Rebuilt += Build;
            Build();
        }

        void Build()
        {
            var titles = new StackLayout();
            foreach (var title in LegendProvider.LegendTitles)
                titles.Children.Add(new Label { Text = "■ " + title });
            Content = titles;
        }
    }
}
