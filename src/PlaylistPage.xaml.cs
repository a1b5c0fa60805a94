using System.Windows.Controls;

namespace App.Holders
{
    /// <summary>
    /// The playlist page: the pasted link, the button that adds it, and the grid of the list.
    /// </summary>
    public sealed partial class PlaylistPage : UserControl
    {
        public PlaylistPage()
        {
            InitializeComponent();
            DataContext = PlaylistViewModel.GetInstance();
        }
    }
}
