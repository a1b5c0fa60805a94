using System.Threading;
using System.Windows;

namespace App.Holders
{
    /// <summary>
    /// Lets one process of the program run at a time, through a named mutex.
    /// </summary>
    internal static class SingleInstanceGuard<T>
    {
        static Mutex mutex;

        /// <summary>True for the first process to take the named mutex.</summary>
        internal static bool IsAppInstanceFirst(string name)
        {
            bool createdNew;
            Mutex taken = new Mutex(true, name, out createdNew);
            if (!createdNew)
            {
                taken.Dispose();
                return false;
            }
            mutex = taken;
            return true;
        }

        /// <summary>Releases the mutex, so that another process may start.</summary>
        internal static void CloseLibraryHandle()
        {
            if (mutex == null)
                return;
            mutex.ReleaseMutex();
            mutex.Dispose();
            mutex = null;
        }
    }

    internal static class AppStartupInitializer
    {
        internal static void InitializeSingleton()
        {
            // Would start the encrypted-assembly loader (AssemblyResolver), which stays unjoined.
        }
    }

    internal sealed class StartupTasks
    {
        internal StartupTasks()
        {
            // Nothing needs to start here.
        }
    }

    internal static class AppBootstrapper
    {
        internal static void Run()
        {
            // Nothing needs to start here.
        }
    }

    internal static class StartupService
    {
        /// <summary>Shows the stored licence details; it does not activate the licence.</summary>
        internal static void Initialize()
        {
            LicenseManager.ShowLicenseInfo(LicenseInfo.Load());
        }

        /// <summary>Opens the licence window over the main window while the licence is not activated.</summary>
        internal static void StartRegularCheck()
        {
            if (!LicenseViewModel.Instance.IsActivated)
                new LicenseWindow { Owner = Application.Current.MainWindow }.ShowDialog();
        }
    }

    internal static class ApplicationShutdown
    {
        internal static void Execute()
        {
            Application.Current.Shutdown();
        }
    }
}
