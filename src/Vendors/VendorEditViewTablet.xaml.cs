/*
 * A Xamarin.Forms content view with no logic of its own: the constructor only loads the layout
 * from the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ErpApp.Models;

namespace ErpApp.Pages.Vendors
{
    public partial class VendorEditViewTablet : ContentView
    {
        public VendorEditViewTablet()
        {
            InitializeComponent();
        }
    }
}
