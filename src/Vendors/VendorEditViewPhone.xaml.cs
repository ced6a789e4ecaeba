/*
 * Xamarin.Forms content view whose layout is defined in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ErpApp.Models;

namespace ErpApp.Pages.Vendors
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VendorEditViewPhone : ContentView
    {
        public VendorEditViewPhone()
        {
            // Builds the controls declared in the XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
