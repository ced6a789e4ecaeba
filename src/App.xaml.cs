/*
 * Builds the application object: it loads the store and shows the sign-in page, and LogIn later
 * swaps in a navigation page whose menu buttons hand new view models to Navigator.
 */
using System;
using ErpApp.Data;
using ErpApp.Models;
using ErpApp.Pages;
using ErpApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace ErpApp
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            // The store is loaded before any page is created, because view models read
            // DataStore.Current from their constructors.
            DataStore.Current = DataStore.Load();
            MainPage = new LoginPage();
        }

        /// <summary>Opens the main navigation; no sign-in service checks the user.</summary>
        public void LogIn()
        {
            var store = DataStore.Current;
            // Navigator pushes pages through Application.Current.MainPage.Navigation, so the menu
            // must be the root of a NavigationPage. Screens can only be pushed after LogIn has
            // run.
            MainPage = new NavigationPage(new ContentPage
            {
                Title = "ErpApp",
                Content = new StackLayout
                {
                    Padding = 20,
                    Children =
                    {
                        MenuButton("Dashboard", () => new DashboardViewModel()),
                        MenuButton("Products", () => new ProductsViewModel()),
                        MenuButton("Vendors", () => new VendorsViewModel()),
                        MenuButton("Customers", () => new ListViewModel<Customer>("Customers", store.Customers, customer => new CustomerDetailViewModel(customer))),
                        MenuButton("Orders", () => new ListViewModel<Order>("Orders", store.Orders, order => new OrderDetailViewModel(order))),
                    }
                }
            });
        }

        /// <summary>
        /// The view model factory runs on every tap, so each visit starts from a fresh view model.
        /// For example, the dashboard recomputes its figures from the store each time it is opened.
        /// </summary>
        static Button MenuButton(string text, Func<object> viewModel) => new Button { Text = text, Command = new Command(() => Navigator.Show(viewModel())) };
    }
}
