using Xamarin.Forms;

namespace ErpApp.Pages
{
    /// <summary>Lists a ListViewModel's items, one button each.</summary>
    public partial class ItemsListView : ContentView
    {
        public ItemsListView()
        {
            InitializeComponent();
        }
    }
}
