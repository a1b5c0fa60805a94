/*
 * Holds two shared objects the windows bind to: VideoInfoCollection, whose Videos list of
 * VideoInfoViewModel items notifies bindings as items are added or removed, and MainViewModel with
 * its LicenseInfo text. Each is created on the first GetInstance call, and that same object is
 * returned afterwards.
 */
using System.Collections.ObjectModel;

namespace App.Holders
{
    /// <summary>
    /// The main window's shared collection of videos.
    /// </summary>
    internal sealed class VideoInfoCollection
    {
        static VideoInfoCollection instance;

        /// <summary>
        /// Getter-only, so the list object is never replaced and bindings to it stay attached.
        /// </summary>
        public ObservableCollection<VideoInfoViewModel> Videos { get; } = new ObservableCollection<VideoInfoViewModel>();

        public static VideoInfoCollection GetInstance()
        {
            return instance ?? (instance = new VideoInfoCollection());
        }
    }

    internal sealed class VideoInfoViewModel : ObservableModel
    {
        string status;

        public string Status
        {
            get { return status; }
            set { status = value; OnPropertyChanged("Status"); }
        }
    }

    /// <summary>
    /// The shared view model of the About page.
    /// </summary>
    internal sealed class MainViewModel : ObservableModel
    {
        static MainViewModel instance;
        string licenseInfo;

        public string LicenseInfo
        {
            get { return licenseInfo; }
            set { licenseInfo = value; OnPropertyChanged("LicenseInfo"); }
        }

        public static MainViewModel GetInstance()
        {
            return instance ?? (instance = new MainViewModel());
        }
    }
}
