/*
 * Code-behind for a Xamarin.Forms resource dictionary declared in XAML.
 */
using Xamarin.Forms;
using System.CodeDom.Compiler;

namespace ErpApp.Themes
{
    public partial class LoginStyles : ResourceDictionary
    {
        public LoginStyles()
        {
            // Loads the XAML-declared resources; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
