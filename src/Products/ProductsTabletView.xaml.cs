/*
 * Sets the product grid's row and group header templates from this view's resources and clears
 * sorting when column data operations change, so rows keep their incoming order.
 */
using ErpApp.Models;

using Telerik.XamarinForms.DataGrid;

using Xamarin.Forms;

namespace ErpApp.Pages.Products
{
    public partial class ProductsTabletView : ContentView
    {
        public ProductsTabletView()
        {
            InitializeComponent();

            productsDataGrid.RowDataTemplate = (DataTemplate)this.Resources["ProductRowDataTemplate"];

            // Clearing sorting in the changing event drops any sort a column operation would add.
            productsDataGrid.ColumnDataOperationsChanging += (sender, e) => { e.ClearSorting(); };

            productsDataGrid.GroupHeaderTemplate = this.Resources["ProductPropertyGroupHeaderTemplate"] as DataTemplate;

            productsListView.ItemTemplate = new DataTemplate(() => new ProductItemTemplate(this).LoadDataTemplate());
        }

        private sealed partial class ProductItemTemplate
        {
            // The elements whose resources and names the item template looks up, nearest first.
            private readonly object[] parentValues;

            internal ProductItemTemplate(ProductsTabletView view)
            {
                parentValues = new object[] { view };
            }
        }
    }
}
