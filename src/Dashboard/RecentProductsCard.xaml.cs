/*
 * Code-behind for a compiled XAML content view whose layout comes entirely from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Telerik.XamarinForms.DataGrid;

namespace ErpApp.Pages.Dashboard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RecentProductsCard : ContentView
	{
		public RecentProductsCard()
		{
			// Builds the XAML-declared controls, so named elements are usable only after this
			// call.
			InitializeComponent();
		}
	}
}
