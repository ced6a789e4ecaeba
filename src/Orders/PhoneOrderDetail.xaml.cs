/*
 * Code-behind for an order-detail view: it loads its XAML markup and, as an IPopupHost, lets
 * callers show or hide that markup's popup.
 */
using ErpApp.Models;
using MvvmCross.Forms.Presenters.Attributes;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ErpApp.Pages.Orders
{
	[MvxContentPagePresentation(NoHistory = true)]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PhoneOrderDetail : ContentView, IPopupHost
	{
		public PhoneOrderDetail ()
		{
			// Must run first, because it creates the popup element that OpenPopup and ClosePopup
			// use.
			InitializeComponent ();
		}

		public void OpenPopup ()
		{
			popup.IsOpen = true;
		}

		public void ClosePopup ()
		{
			popup.IsOpen = false;
		}
	}
}
