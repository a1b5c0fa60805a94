/*
 * Backs a playlist-building window as one shared view model: GetInstance creates a single object
 * on first use, and the song list itself is a static collection. AddUrlFromClipboard is the main
 * path. It reads a link from the clipboard and checks it, then optionally clears the list. It
 * loads any playlist entries through PlaylistReader and falls back to reading a single video
 * through VideoReader, passing every result through AddSongToList, which keeps video ids unique.
 * Bindable properties report changes through OnPropertyChanged with names read from
 * EmbeddedStringReader, while replacing the list raises the separate SongListChanged event
 * instead. InitializeCommands should run after creation to load the saved flags from Settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using App.Holders.Properties;
using YTDataAccess;
using Newtonsoft.Json;
namespace App.Holders
{
    /// <summary>
    /// The constructor is private, so callers reach the object only through GetInstance.
    /// </summary>
    internal sealed class PlaylistViewModel : ObservableModel
    {
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler SongListChanged;
        string songUrlToAdd;
        string playListTitle;
        DelegateCommand updateCommand;
        DelegateCommand navigateCommand;
        string userName;
        string password;
        string clientSecret;
        bool isLoginClicked;
        bool canClearAll;
        bool canCreatePlaylist;
        bool canAddSongUrl;
        bool needClearCommittedPlaylist;
        System.Windows.Visibility songProgressBarVisibility;
        System.Windows.Visibility playlistLinkVisibility;
        string playlistId;
        DelegateCommand addUrlToPlaylistCommand;
        /// <summary>
        /// Static, so every caller of SongList shares this one collection; the SongList setter
        /// replaces this shared field rather than a per-object copy.
        /// </summary>
        static ObservableCollection<VideoEntry> songList = new ObservableCollection<VideoEntry>();
        /// <summary>
        /// Starts with adding disabled, the progress bar collapsed and the playlist link hidden;
        /// InitializeCommands later overwrites CanAddSongUrl from saved settings.
        /// </summary>
        private PlaylistViewModel()
        {
            songUrlToAdd = "";
            playListTitle = "";
            canAddSongUrl = false;
            songProgressBarVisibility = System.Windows.Visibility.Collapsed;
            playlistLinkVisibility = System.Windows.Visibility.Hidden;
            AddURL2PlaylistCommand = new DelegateCommand(AddUrlFromClipboard, EmbeddedDataReader.ReadInt32(656) != 0);
        }
        static PlaylistViewModel instance = null;
        public ObservableCollection<VideoEntry> SongList
        {
            get
            {
                return songList;
            }
            set
            {
                // The collection reference is compared, not its contents: assigning the same
                // collection raises nothing, and a new one raises only SongListChanged, not the
                // usual OnPropertyChanged notification.
                bool changed = false;
                if (songList != value)
                {
                    changed = true;
                }
                songList = value;
                if (changed && SongListChanged != null)
                {
                    SongListChanged(this, new System.ComponentModel.PropertyChangedEventArgs(EmbeddedStringReader.ReadPackedString(2998)));
                }
            }
        }
        public string SongUrlToAdd
        {
            get
            {
                return songUrlToAdd;
            }
            set
            {
                if (songUrlToAdd == value)
                {
                    return;
                }
                songUrlToAdd = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3015));
            }
        }
        public string PlayListTitle
        {
            get
            {
                return playListTitle;
            }
            set
            {
                if (playListTitle == value)
                {
                    return;
                }
                playListTitle = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3040));
            }
        }
        public DelegateCommand UpdateCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command object.
                return updateCommand ?? (updateCommand = new DelegateCommand(() => UpdatePB.CheckUpdates(), false));
            }
        }
        public DelegateCommand NavigateCommand
        {
            get
            {
                // The command parameter is cast with as, so a parameter that is not a string
                // reaches Process.Start as null.
                return navigateCommand ?? (navigateCommand = new DelegateCommand(b => System.Diagnostics.Process.Start(b as string), false));
            }
        }
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                // Unlike SongUrlToAdd, this setter assigns and notifies inside its test instead of
                // returning early; an unchanged value is neither stored nor notified.
                if (userName != value)
                {
                    userName = value;
                    OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3067));
                }
            }
        }
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                if (password != value)
                {
                    password = value;
                    OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3084));
                }
            }
        }
        public string ClientSecret
        {
            get
            {
                return clientSecret;
            }
            set
            {
                if (clientSecret != value)
                {
                    clientSecret = value;
                    OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3101));
                }
            }
        }
        /// <summary>
        /// Indexer used for per-field validation: it returns a message for the user name or client
        /// secret column when that field is empty, and null for every other column.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // These column keys are the same packed strings that UserName and ClientSecret
                // pass to OnPropertyChanged, so they match those property names; both empty cases
                // return the same message.
                if (columnName == EmbeddedStringReader.ReadPackedString(3067))
                {
                    if (!string.IsNullOrEmpty(userName))
                        return null;
                    return EmbeddedStringReader.ReadPackedString(3126);
                }
                if (columnName == EmbeddedStringReader.ReadPackedString(3101))
                {
                    if (!string.IsNullOrEmpty(clientSecret))
                        return null;
                    return EmbeddedStringReader.ReadPackedString(3126);
                }
                return null;
            }
        }
        public bool CanLogin()
        {
            bool canLogin = false;
            // Login is enabled when either of the two values is empty, but a client secret that is
            // not blank turns it back off, so that check always wins.
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(ClientSecret))
            {
                canLogin = true;
            }
            if (!string.IsNullOrWhiteSpace(ClientSecret))
            {
                canLogin = false;
            }
            return canLogin;
        }
        public bool CanOpenPlaylistLink()
        {
            // True only while no playlist id is set, that is, while PlaylistID is null or empty.
            return string.IsNullOrEmpty(PlaylistID);
        }
        public void ValidateCredentials()
        {
            // No check happens here: the current values, null or empty included, are copied into
            // UserSettings as they stand.
            UserSettings.CurrentUser = UserName;
            UserSettings.CurrentSecret = ClientSecret;
        }
        public bool IsLoginClicked
        {
            get
            {
                return isLoginClicked;
            }
            set
            {
                // Unlike the string properties, this and the other flag and visibility setters
                // store and notify on every assignment, even when the value is unchanged.
                isLoginClicked = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3143));
            }
        }
        public bool CanClearAll
        {
            get
            {
                return canClearAll;
            }
            set
            {
                canClearAll = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3172));
            }
        }
        public bool CanCreatePlaylist
        {
            get
            {
                return canCreatePlaylist;
            }
            set
            {
                canCreatePlaylist = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3195));
            }
        }
        public bool CanAddSongUrl
        {
            get
            {
                return canAddSongUrl;
            }
            set
            {
                canAddSongUrl = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3230));
            }
        }
        public bool NeedClearCommittedPlaylist
        {
            get
            {
                return needClearCommittedPlaylist;
            }
            set
            {
                needClearCommittedPlaylist = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3257));
            }
        }
        public System.Windows.Visibility SongProgressBarVisibility
        {
            get
            {
                return songProgressBarVisibility;
            }
            set
            {
                songProgressBarVisibility = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3310));
            }
        }
        public System.Windows.Visibility PlaylistLinkVisibility
        {
            get
            {
                return playlistLinkVisibility;
            }
            set
            {
                playlistLinkVisibility = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3361));
            }
        }
        public string PlaylistID
        {
            get
            {
                return playlistId;
            }
            set
            {
                // The value is stored and notified only when it differs from the current id;
                // otherwise the setter leaves the current id in place.
                if (playlistId == value)
					return;
                playlistId = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3406));
            }
        }
        internal void InitializeCommands()
        {
            // Goes through the setters, so both flags raise change notifications; until this runs,
            // CanAddSongUrl keeps the false set by the constructor.
            CanAddSongUrl = Settings.Default.CanAddSongUrl;
            NeedClearCommittedPlaylist = Settings.Default.ClearPlaylistOnAdd;
        }
        public DelegateCommand AddURL2PlaylistCommand
        {
            get => addUrlToPlaylistCommand;
            private set => addUrlToPlaylistCommand = value;
        }
        void AddSongToList(VideoEntry entry)
        {
            if (entry != null)
            {
                // A video id already present is moved to the end instead of added twice: with [A,
                // B, C], adding B finds index 1 and Move(1, 2) gives [A, C, B]. With no match,
                // FirstOrDefault yields null and IndexOf gives -1 as long as the list holds no
                // null entry.
                int index = songList.IndexOf(songList.Where(existing => existing.VideoID == entry.VideoID).FirstOrDefault());
                if (index > -1)
                {
                    songList.Move(index, songList.Count - 1);
                    return;
                }
                songList.Add(entry);
            }
        }
        async void AddUrlFromClipboard()
        {
            // Trimmed so that whitespace copied around a link does not fail the link check below;
            // the trimmed text is shown in SongUrlToAdd before any check.
            string songUrl = System.Windows.Clipboard.GetText(System.Windows.TextDataFormat.Text).Trim();
            SongUrlToAdd = songUrl;
            // A link that is not a web link, or lacks the required marker text, is rejected with a
            // message before anything is cleared or loaded.
            if (!LinkHelper.IsWebLink(songUrl) || !songUrl.Contains(EmbeddedStringReader.ReadPackedString(46969)))
            {
                System.Windows.MessageBox.Show(EmbeddedStringReader.ReadPackedString(46980) + songUrl, EmbeddedStringReader.ReadPackedString(47055), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            // The clear happens once: resetting the flag makes later additions append to the list
            // until something sets it again.
            if (NeedClearCommittedPlaylist)
            {
                SongList.Clear();
                NeedClearCommittedPlaylist = false;
            }
            int index = 0;
            string nextPageToken = string.Empty;
            // The query is HTML-decoded and unescaped before parsing, then one key is looked up;
            // without that key the playlist read is skipped and index stays 0.
            if (LinkHelper.ParseQuery(Uri.UnescapeDataString(System.Net.WebUtility.HtmlDecode(LinkHelper.GetQuery(LinkHelper.ToUri(songUrl))))).TryGetValue(EmbeddedStringReader.ReadPackedString(44316), out nextPageToken))
            {
                try
                {
                    // A value starting with the given prefix is requested through the whole pasted
                    // link; any other value is appended to SiteUrls.listUrl.
                    string listRequestUrl = nextPageToken.StartsWith(EmbeddedStringReader.ReadPackedString(47096)) ? songUrl : SiteUrls.listUrl + nextPageToken;
                    List<SongDto> entryItems = await PlaylistReader.ReadAllAsync(listRequestUrl);
                    foreach (SongDto entry in entryItems)
                    {
                        // index counts every entry read, duplicates included, because each one
                        // goes through AddSongToList.
                        index++;
                        AddSongToList(new VideoEntry(entry));
                    }
                }
                catch (Exception ex)
                {
                    // A failed read shows the error but does not end the method; index keeps the
                    // count reached so far, so the single-video path below can still run.
                    System.Windows.MessageBox.Show(ex.Message, MainApplication.Caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            }
            string videoPath = string.Empty;
            string videoTitle = string.Empty;
            // Fewer than ten playlist entries, including none, also tries the link as one video: a
            // link returning 3 entries gives index 3 and goes on here, while 25 entries skip it.
            if (index < 10)
            {
                bool isVideoUrl = VideoReader.TryGetVideoPath(songUrl, out videoPath);
                if (!isVideoUrl)
                {
                    // A link that is not a video gets a suffix appended to SongUrlToAdd, and the
                    // method returns before the list-size check below.
                    SongUrlToAdd += EmbeddedStringReader.ReadPackedString(47101);
                    return;
                }
                try
                {
                    IEnumerable<TrackItem> list = VideoReader.ReadTracks(videoPath, true);
                    // First throws when no track is muxed with number 1; the empty catch then
                    // leaves the list unchanged and shows no message.
                    TrackItem download = list.First(track => track.Kind == TrackKind.Muxed && track.Number == 1);
                    videoTitle = download.Title;
                    // The id is the part of the path after its first nine characters; a shorter
                    // path throws and is absorbed by the same catch.
                    string videoId = videoPath.Substring(9);
                    AddSongToList(new VideoEntry(videoId, videoTitle));
                }
                catch
                {
                }
            }
            // Only lists of more than ten entries enable these two flags; this method never turns
            // them off, and the early returns above skip this check.
            if (SongList.Count > 10)
            {
                CanClearAll = true;
                CanCreatePlaylist = true;
            }
        }
        /// <summary>
        /// True while no entry of the list is still loading.
        /// </summary>
        public bool IsIdle()
        {
            // An empty list counts as idle, since Any finds no loading entry.
            return !songList.Any(entry => entry.Status == MainApplication.DL_STATUS_LOADING);
        }
        public static PlaylistViewModel GetInstance()
        {
            // Created lazily on the first call; every later call returns the same object.
            if (instance == null)
            {
                instance = new PlaylistViewModel();
            }
            return instance;
        }
    }
}
