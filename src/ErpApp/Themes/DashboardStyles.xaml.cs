/*
 * Code-behind for a resource dictionary that only loads its XAML.
 */
using Xamarin.Forms;

namespace ErpApp.Themes
{
    public partial class DashboardStyles : ResourceDictionary
    {
        public DashboardStyles()
        {
            InitializeComponent();
        }
    }
}
