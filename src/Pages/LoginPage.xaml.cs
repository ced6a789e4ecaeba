/*
 * Sign-in page whose button hands control to App.LogIn, which replaces this page with the main
 * menu.
 */
using Xamarin.Forms;

namespace ErpApp.Pages
{
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        void LogIn_Clicked(object sender, System.EventArgs e) => ((App)Application.Current).LogIn();
    }
}
