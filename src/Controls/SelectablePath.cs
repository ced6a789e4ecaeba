/*
 * Draws a 24-unit circle whose fill follows Brush and whose black outline appears only while
 * IsSelected is true.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace ErpApp.Controls
{
    /// <summary>A colour circle filled with Brush and outlined while IsSelected.</summary>
    public class SelectablePath : RadPath
    {
        /// <summary>
        /// Setting Brush copies the new value into Fill. Brush is the only property that changes
        /// the circle's colour.
        /// </summary>
        public static readonly BindableProperty BrushProperty = BindableProperty.Create(nameof(Brush), typeof(Brush), typeof(SelectablePath), null, propertyChanged: (b, o, n) => ((SelectablePath)b).Fill = (Brush)n);
        /// <summary>
        /// True gives a 3-unit outline and false gives 0, so the black Stroke set in the
        /// constructor only shows while the circle is selected.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SelectablePath), false, propertyChanged: (b, o, n) => ((SelectablePath)b).StrokeThickness = (bool)n ? 3 : 0);

        public SelectablePath()
        {
            Geometry = Telerik.XamarinForms.Input.Geometries.Circle;
            Stroke = Brush.Black;
            StrokeThickness = 0;
            WidthRequest = HeightRequest = 24;
        }

        public Brush Brush { get => (Brush)GetValue(BrushProperty); set => SetValue(BrushProperty, value); }
        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
    }
}
