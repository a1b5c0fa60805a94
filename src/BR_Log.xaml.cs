using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using System.Reflection;

namespace App.Holders
{
		/// <summary>
		/// Interaction logic for BR_Log.xaml
		/// </summary>
		public sealed partial class LogView : UserControl
		{
				public LogView()
				{
						this.InitializeComponent();

						// Insert code required on object creation below this point.
					string AppDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					string LogFreezePath = System.IO.Path.Combine(AppDir, "Logs", "Log_Freeze.xaml");
					logText.AppendFile(LogFreezePath);
				}
		}
}
