using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using System.Reflection;

namespace App.Holders
{
		/// <summary>
		/// Interaction logic for BR_Queue.xaml
		/// </summary>
		public sealed partial class PrivacyView : UserControl
		{
				public PrivacyView()
				{
						this.InitializeComponent();

						// Insert code required on object creation below this point.
					string AppDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					string PrivacyPath = System.IO.Path.Combine(AppDir, "Privacy.xaml");
					privacyText.AppendFile(PrivacyPath);
				}
		}
}
