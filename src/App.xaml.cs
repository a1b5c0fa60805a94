/*
 * Hosts the WPF entry point: Main runs a startup initializer, then builds, initializes and runs
 * the application only when the single-instance guard says this process is the first one, and
 * releases the guard's handle once Run returns after the application shuts down.
 */
using System.Windows;
using System.Resources;
using System.Collections.Generic;
using System;
using System.Collections;
using FirstFloor.ModernUI.Windows;

namespace App.Holders
{
		public sealed partial class MainApplication : Application, IValidator
    {
				internal const string DL_STATUS_LOADING = "Loading";
				internal const string Caption = "YouViewer";
				internal const string CaptionSure = "Some videos are still loading. Close anyway?";
				internal const string CaptionStopAll = "Downloads are still running. Stop them all and close?";

				#region APP_STARTUP_ROUTINES
        private void OnStartup(object sender, StartupEventArgs e)
				{ 
				}

				public bool Validate(IList<string> missingitems)
				{
					// Validation always succeeds; the list of missing items is never read or
					// filled.
					return true;
				}

				// Application Entry Point.
				[System.STAThreadAttribute()]
				public static void Main()
				{
					AppStartupInitializer.InitializeSingleton();

					// A second launch skips this whole block, so Main returns without creating a
					// window.
					if (SingleInstanceGuard<MainApplication>.IsAppInstanceFirst("YouTubePlaylistDownloaderPRO"))
					{
						MainApplication app = new MainApplication();
						app.InitializeComponent();

						app.Run();

						SingleInstanceGuard<MainApplication>.CloseLibraryHandle();
					}
				}
				#endregion
    }
}
