/*
 * Code-behind for a tabbed page whose content is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValviTo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : TabbedPage
    {
        public HomePage()
        {
            // Builds the tabs declared in the XAML markup.
            InitializeComponent();
        }
    }
}
