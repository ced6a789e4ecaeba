/*
 * Loads the view's XAML layout at runtime, keeps references to its named elements, and builds a
 * row template whose check box is two-way bound to each item's IsOnline. The check box style is
 * found by searching this view's resource dictionaries, then its ancestors', then the
 * application's.
 */
using Microsoft.Azure.MobileServices.Sync;
using MvvmCross.Forms.Views;
using MvvmCross.Commands;
using ErpApp.Models;
using ErpApp.ViewModels.Admin;
using ErpApp.ViewModels.Production;
using ErpApp.ViewModels.Customers;
using ErpApp.ViewModels.Main;
using ErpApp.ViewModels.Items;
using ErpApp.Data;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace ErpApp.Pages.Customers
{
    public partial class CustomerDetailView : ContentView, Telerik.XamarinForms.Primitives.IPopupHost
    {
        private void __InitComponentRuntime()
        {
            // Named elements exist only after loading, so the lookups below must follow this call.
            this.LoadFromXaml(typeof(CustomerDetailView));
            title = this.FindByName<Label>("title");
            grid = this.FindByName<Grid>("grid");
            popup = this.FindByName<Telerik.XamarinForms.Primitives.RadPopup>("popup");
        }

        private DataTemplate CreateIsOnlineTemplate()
        {
            return new DataTemplate(() =>
            {
                var checkBox = new RadCheckBox();
                // TwoWay writes each toggle back to the row item's IsOnline.
                checkBox.SetBinding(RadCheckBox.IsCheckedProperty, new Binding("IsOnline", BindingMode.TwoWay));
                // Resolved per row when the template creates it, using the parent chain at that
                // moment.
                checkBox.Style = FindStyle("CheckBoxStyle");
                return checkBox;
            });
        }

        private Style FindStyle(string key)
        {
            // The nearest ancestor defining the key wins over outer ones.
            for (Element element = this; element != null; element = element.Parent)
            {
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out object value))
                    return (Style)value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                return (Style)appValue;

            // Returns null when no dictionary has the key, leaving the check box without an
            // explicit style.
            return null;
        }
    }
}
