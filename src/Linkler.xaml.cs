/*
 * Defines a user control page whose constructor only builds its markup content, adding no
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows.Controls;
namespace App.Holders
{
    /// <summary>
    /// Interaction logic for Linkler.xaml
    /// </summary>
    public sealed partial class TabHostPage : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        public TabHostPage()
        {
            // Creates the named child elements, so they exist only after this call.
            this.InitializeComponent();

        }
    }
}
