using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Diagnostics;

namespace App.Holders
{
	/// <summary>
	/// Interaction logic for BR_Stats.xaml.
	/// </summary>
		public sealed partial class AboutView : UserControl
		{
				/// <summary>
				/// Static field, so every About view shares one view model instance.
				/// </summary>
				private static MainViewModel vm = MainViewModel.GetInstance();

				public AboutView()
				{
						this.InitializeComponent();
						// Insert code required on object creation below this point.

					this.DataContext = vm;
					// Copies the license text from the license view model so the About page can
					// bind to it.
					vm.LicenseInfo = LicenseViewModel.GetInstance().LicenseInfo;
				}

				private void WebLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
				{
						// Opens the link with the system's default handler, and Handled stops WPF
						// from navigating on its own.
						Process.Start(e.Uri.AbsoluteUri);
						e.Handled = true;
        } 
    }
}
