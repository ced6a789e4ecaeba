/*
 * Loads the view's XAML layout at runtime, keeps references to its named elements, and builds a
 * row template whose check box is two-way bound to each item's IsOnline. The check box style is
 * found by searching this view's resource dictionaries, then its ancestors', then the
 * application's.
 */
using ErpApp.Models;
using ErpApp.Data;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace ErpApp.Pages.Customers
{
    // Loaded at runtime by __InitComponentRuntime, so XamlC leaves its XAML embedded.
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class CustomerDetailView : ContentView, IPopupHost
    {
        public CustomerDetailView()
        {
            __InitComponentRuntime();
            grid.Children.OfType<RadDataGrid>().Single().Columns.Add(new DataGridTemplateColumn { HeaderText = "Online", CellContentTemplate = CreateIsOnlineTemplate() });
        }

        public void OpenPopup()
        {
            popup.IsOpen = true;
        }

        public void ClosePopup()
        {
            popup.IsOpen = false;
        }

        private void __InitComponentRuntime()
        {
            // Named elements exist only after loading, so the lookups below must follow this call.
            this.LoadFromXaml(typeof(CustomerDetailView));
            title = this.FindByName<Label>("title");
            grid = this.FindByName<Grid>("grid");
            popup = this.FindByName<RadPopup>("popup");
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
