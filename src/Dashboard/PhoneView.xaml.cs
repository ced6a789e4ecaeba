/*
 * Reusable view whose layout is defined entirely in companion XAML.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace ErpApp.Pages.Dashboard
{
    public partial class PhoneView : ContentView
    {
        public PhoneView()
        {
            // Without this call the declared controls are never created.
            InitializeComponent();
        }
    }
}
