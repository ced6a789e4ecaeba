/*
 * View models for the products screen and the product editor. The list shares the store's Products
 * collection and deletes from it directly. The editor changes a copy of the product and writes it
 * back only on commit.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ErpApp.Data;
using ErpApp.Models;
using Xamarin.Forms;

namespace ErpApp.ViewModels
{
    public class ProductsViewModel : ObservableObject
    {
        public ProductsViewModel()
        {
            Title = "Products";
            // This is the store's own collection, so additions, removals and Index renumbering
            // show at once.
            Products = DataStore.Current.Products;
            EditProductCommand = new Command<Product>(product => Navigator.Show(new ProductEditViewModel(product)));
            // Deleting goes straight to the store without confirmation, and the remaining products
            // are renumbered.
            DeleteProductCommand = new Command<Product>(DataStore.Current.Delete);
        }

        public string Title { get; }
        public ObservableCollection<Product> Products { get; }
        public ICommand EditProductCommand { get; }
        public ICommand DeleteProductCommand { get; }
    }

    /// <summary>Edits a copy of the product, which Commit writes back and Cancel drops.</summary>
    public class ProductEditViewModel : ObservableObject
    {
        public ProductEditViewModel(Product product)
        {
            // Edits are made on this copy, so the stored product stays unchanged until Commit.
            DraftProduct = product.Copy<Product>();
            Title = "Edit " + product.Name;
            // Brushes are matched by colour, not by instance. For example, a green "#4CAF50" brush
            // gives 2. A colour outside the palette, or a brush that is not solid, gives -1.
            SelectedBrushIndex = AvailableBrushes.FindIndex(brush => brush.Color == (DraftProduct.Brush as SolidColorBrush)?.Color);
            SelectProductColorCommand = new Command<SolidColorBrush>(brush =>
            {
                DraftProduct.Brush = brush;
                // IndexOf compares references, so only a brush taken from AvailableBrushes gives
                // its index; any other brush gives -1.
                SelectedBrushIndex = AvailableBrushes.IndexOf(brush);
            });
            CommitCommand = new Command(() =>
            {
                // Update copies every draft property, including Brush, onto the stored product,
                // and the list shows the change.
                DataStore.Current.Update(product, DraftProduct);
                Navigator.GoBack();
            });
            // Going back drops the draft and leaves the stored product untouched.
            CancelCommand = new Command(() => Navigator.GoBack());
        }

        public string Title { get; }
        public Product DraftProduct { get; }
        /// <summary>
        /// Each editor builds its own palette, so the brush instances differ between editors.
        /// </summary>
        public System.Collections.Generic.List<SolidColorBrush> AvailableBrushes { get; } =
            new[] { "#2196F3", "#F33D4C", "#4CAF50", "#FFC107", "#9C27B0" }.Select(hex => new SolidColorBrush(Color.FromHex(hex))).ToList();
        public int SelectedBrushIndex { get => Get<int>(); set => Set(value); }
        public ICommand SelectProductColorCommand { get; }
        public ICommand CommitCommand { get; }
        public ICommand CancelCommand { get; }
    }
}
