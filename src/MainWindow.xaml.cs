/*
 * Sets up application startup and guards shutdown. The constructor raises the HTTP connection
 * limit, binds to the shared video collection, and starts the bootstrap, playlist and startup
 * services. Once the window has loaded, a regular check is queued on the dispatcher. On closing,
 * the user is asked to confirm if any video is still loading or the playlist is not idle, and
 * shutdown runs only after that.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows;
using YouViewer;
using FirstFloor.ModernUI.Windows.Controls;

namespace App.Holders
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : ModernWindow
    {
        private static Action startRegularCheckAction;

        private VideoInfoCollection videoInfoCollection = VideoInfoCollection.GetInstance();

        private MainViewModel mainViewModel = MainViewModel.GetInstance();
        public MainWindow()
        {
            InitializeComponent();
            // Lifts the per-host connection cap so that parallel requests are not held back by the
            // default limit.
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            new StartupTasks();

            DataContext = videoInfoCollection;

            MenuLinkGroups[0].DisplayName = "";
            AppBootstrapper.Run();
            PlaylistViewModel.GetInstance().InitializeCommands();
            StartupService.Initialize();
        }

        /// <summary>
        /// Creates the folder when it is absent and returns the same path so callers can use it
        /// inline.
        /// </summary>
        internal static string EnsureDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool bFlagCancel = false;
            // 如果還有在載入影片的話關閉視窗前先說一下
            foreach (VideoInfoViewModel vvm in this.videoInfoCollection.Videos)
            {
                if (vvm.Status == MainApplication.DL_STATUS_LOADING)
                {
                    bFlagCancel = true;
                    break;
                }
            }
            // An answer of No to either prompt cancels the close and returns before
            // ApplicationShutdown.Execute, so shutdown only runs once every shown warning is
            // accepted.
            if (bFlagCancel)
            {
                if (MessageBoxResult.No == System.Windows.MessageBox.Show(MainApplication.CaptionSure, MainApplication.Caption, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // 檢查還有沒有在下載的影片
            if (!PlaylistViewModel.GetInstance().IsIdle())
            {
                if (MessageBoxResult.No == System.Windows.MessageBox.Show(MainApplication.CaptionStopAll, MainApplication.Caption, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                {
                    e.Cancel = true;
                    return;
                }
            }
            ApplicationShutdown.Execute();
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The delegate is cached in a static field so it is built only once, and BeginInvoke
            // queues the regular check to run after the current Loaded handling finishes.
            base.Dispatcher.BeginInvoke(startRegularCheckAction ?? (startRegularCheckAction = delegate { StartupService.StartRegularCheck(); }), new object[0]);
        }
    }
}
