/*
 * Code-behind for a vendor detail view that shows and hides a XAML-declared popup through its
 * IPopupHost methods, with a button handler that closes it.
 */
using ErpApp.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Primitives;
using Telerik.XamarinForms.Input;

namespace ErpApp.Pages.Vendors
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VendorDetailView : ContentView, IPopupHost
    {
        public VendorDetailView()
        {
            // Must run before OpenPopup or ClosePopup, because it creates the popup field they
            // set.
            InitializeComponent();
        }

        public void ClosePopup()
        {
            popup.IsOpen = false;
        }
        public void OpenPopup()
        {
            popup.IsOpen = true;
        }

        void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            ClosePopup();
        }


    }
}
