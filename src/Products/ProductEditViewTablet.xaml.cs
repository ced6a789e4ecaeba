/*
 * A Xamarin.Forms content view whose constructor builds its UI from the paired XAML markup.
 */
using Xamarin.Forms;

namespace ErpApp.Pages.Products
{
    public partial class ProductEditViewTablet : ContentView
    {
        public ProductEditViewTablet()
        {
            InitializeComponent();
        }
    }
}
