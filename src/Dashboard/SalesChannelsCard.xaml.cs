/*
 * Code-behind whose constructor loads the card's XAML chart and legend.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ErpApp.Pages.Dashboard {
    public partial class SalesChannelsCard : ContentView {
        public SalesChannelsCard() {
            // Creates the markup's elements; the pieChart field is null until this runs.
            InitializeComponent();
        }
    }
}
