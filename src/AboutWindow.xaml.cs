/*
 * Code-behind for an about panel: the update link hands off to UpdatePB.CheckUpdates, and a
 * hyperlink navigation opens its target address as a new process, with both events marked handled.
 */
using System;
using System.Diagnostics;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;


namespace App.Holders
{
    public sealed partial class AboutPanel : UserControl
    {
        public AboutPanel()
        {
            InitializeComponent();
        }

        private void UpdateLink_Click(object sender, RoutedEventArgs e)
        {
            UpdatePB.CheckUpdates();
            e.Handled = true;
        }
        private void WebLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
    }
}
