/*
 * Code-behind that only builds the card's XAML-declared title and orders grid.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ErpApp.Pages.Dashboard
{
    public partial class LatestOrdersCard : ContentView
    {
        public LatestOrdersCard()
        {
            // Creates the XAML-declared children and resolves their StaticResource styles.
            this.InitializeComponent();
        }
    }
}
