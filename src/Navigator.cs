/*
 * Maps a view model's exact runtime type to a view factory, wraps that view in a page bound to the
 * view model and pushes it onto the main navigation page. Some views add toolbar items or remove
 * the opener page from the history. Both methods need MainPage to be a NavigationPage, so they
 * only work after App.LogIn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ErpApp.Models;
using ErpApp.Pages;
using ErpApp.Pages.Customers;
using ErpApp.Pages.Dashboard;
using ErpApp.Pages.Orders;
using ErpApp.Pages.Products;
using ErpApp.Pages.Vendors;
using ErpApp.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace ErpApp
{
    /// <summary>Shows a view model's view in a page of the main navigation, and goes back.</summary>
    public static class Navigator
    {
        // The phone view first, then the tablet view where the two differ.
        static readonly Dictionary<Type, Func<View>[]> views = new Dictionary<Type, Func<View>[]>
        {
            [typeof(DashboardViewModel)] = new Func<View>[] { () => new PhoneView() },
            [typeof(ProductsViewModel)] = new Func<View>[] { () => new ProductsTabletView() },
            [typeof(ProductEditViewModel)] = new Func<View>[] { () => new ProductEditViewTablet() },
            [typeof(VendorsViewModel)] = new Func<View>[] { () => new VendorsTabletView() },
            [typeof(VendorDetailViewModel)] = new Func<View>[] { () => new VendorDetailView() },
            [typeof(VendorEditViewModel)] = new Func<View>[] { () => new VendorEditViewPhone(), () => new VendorEditViewTablet() },
            [typeof(ListViewModel<Customer>)] = new Func<View>[] { () => new ItemsListView() },
            [typeof(ListViewModel<Order>)] = new Func<View>[] { () => new ItemsListView() },
            [typeof(CustomerDetailViewModel)] = new Func<View>[] { () => new CustomerDetailView() },
            [typeof(OrderDetailViewModel)] = new Func<View>[] { () => new PhoneOrderDetail() },
        };

        /// <summary>
        /// This is read on every call, so it always uses the current MainPage.
        /// </summary>
        static INavigation Navigation => Application.Current.MainPage.Navigation;

        public static async void Show(object viewModel)
        {
            // A type missing from the table, including a subclass of a listed type, throws
            // KeyNotFoundException.
            var factories = views[viewModel.GetType()];
            // Tablets take the last factory and phones take the first, so a single-entry array
            // gives the same view on both. For example, a VendorEditViewModel shows
            // VendorEditViewTablet on a tablet and VendorEditViewPhone on a phone.
            var view = factories[Device.Idiom == TargetIdiom.Tablet ? factories.Length - 1 : 0]();
            var page = new ContentPage { Content = view, BindingContext = viewModel };
            // The page title follows the view model's Title property.
            page.SetBinding(Page.TitleProperty, "Title");
            // The phone edit view gets Save and Cancel as toolbar items, bound to the view model's
            // commit and cancel commands.
            if (view is VendorEditViewPhone)
            {
                page.ToolbarItems.Add(new ToolbarItem { Text = "Save", Command = ((VendorEditViewModel)viewModel).CommitCommand });
                page.ToolbarItems.Add(new ToolbarItem { Text = "Cancel", Command = ((VendorEditViewModel)viewModel).CancelCommand });
            }
            if (view is IPopupHost host)
                page.ToolbarItems.Add(new ToolbarItem { Text = "Actions", Command = new Command(host.OpenPopup) });
            // The opener is captured before the push, because afterwards the last page in the
            // stack is the new one.
            var opener = Navigation.NavigationStack.Last();
            await Navigation.PushAsync(page);
            // When the view class is marked with NoHistory, the opener is removed, so going back
            // from the new page skips it.
            if (view.GetType().GetCustomAttribute<MvxContentPagePresentationAttribute>()?.NoHistory == true)
                Navigation.RemovePage(opener);
        }

        /// <summary>
        /// Pops the top page. Because the method is async void, callers cannot await it or catch
        /// its errors.
        /// </summary>
        public static async void GoBack() => await Navigation.PopAsync();
    }
}
