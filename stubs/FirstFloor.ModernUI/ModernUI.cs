// Stand-in for the ModernUI WPF library (not served here): a window and a tab control that list
// their links and show the page of the selected one, with only the members the program uses.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using FirstFloor.ModernUI.Presentation;

[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Windows.Controls")]
[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Presentation")]

namespace FirstFloor.ModernUI.Presentation
{
    public class Link
    {
        public string DisplayName { get; set; }
        public System.Uri Source { get; set; }
    }

    public class LinkGroup
    {
        public string DisplayName { get; set; }
        public ObservableCollection<Link> Links { get; } = new ObservableCollection<Link>();
    }
}

namespace FirstFloor.ModernUI.Windows.Controls
{
    /// <summary>Lists its links on the left and shows the selected link's page beside them.</summary>
    public class ModernTab : UserControl
    {
        readonly ListBox list = new ListBox { DisplayMemberPath = "DisplayName" };
        readonly ContentControl page = new ContentControl();

        public ObservableCollection<Link> Links { get; } = new ObservableCollection<Link>();

        public ModernTab()
        {
            list.ItemsSource = Links;
            list.SelectionChanged += (s, e) => page.Content = list.SelectedItem is Link link ? Application.LoadComponent(link.Source) : null;
            Links.CollectionChanged += (s, e) => { if (list.SelectedIndex < 0) list.SelectedIndex = 0; };
            DockPanel.SetDock(list, Dock.Left);
            Content = new DockPanel { Children = { list, page } };
        }
    }

    /// <summary>A window whose menu lists the links of its groups and shows the selected page;
    /// a window that sets its own content keeps it.</summary>
    public class ModernWindow : Window
    {
        public ObservableCollection<LinkGroup> MenuLinkGroups { get; } = new ObservableCollection<LinkGroup>();

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            if (Content == null && MenuLinkGroups.Count > 0)
            {
                var menu = new ModernTab();
                foreach (Link link in MenuLinkGroups.SelectMany(g => g.Links))
                    menu.Links.Add(link);
                Content = menu;
            }
        }
    }
}
