/*
 * Code-behind for a dashboard card that only loads its XAML.
 */
using Xamarin.Forms;

namespace ErpApp.Pages.Dashboard
{
    public partial class SalesQuentitiesCard : ContentView
    {
        public SalesQuentitiesCard()
        {
            InitializeComponent();
        }
    }
}
