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
    /// Singleton view model shared by the playlist screens; obtain it through GetInstance, since
    /// the constructor is private.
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
        /// The song list is static, so every reference to this view model sees the same collection
        /// for the life of the process.
        /// </summary>
        static ObservableCollection<VideoEntry> songList = SingletonHolder08.c0ac517a626f99dde5c4795134c7875b6();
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
                // SongListChanged is raised only when a different collection instance is assigned;
                // setting the same instance again raises nothing.
                bool b = false;
                if (songList != value)
                {
                    b = true;
                }
                songList = value;
                if (b && SongListChanged != null)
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
                // The setter returns early when the new value matches the current one, so bindings
                // are not notified for unchanged text.
                if (StaticHolder008.c0ac517a626f99dde5c4795134c7875b6(songUrlToAdd, value))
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
                if (StaticHolder008.c0ac517a626f99dde5c4795134c7875b6(playListTitle, value))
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
                return updateCommand ?? (updateCommand = new DelegateCommand(() => UpdatePB.CheckUpdates(), false));
            }
        }
        public DelegateCommand NavigateCommand
        {
            get
            {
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
                // Unlike SongUrlToAdd, this setter assigns and notifies only when the helper
                // returns true, so the helper's result decides whether the change is applied.
                if (StaticHolder060.c0ac517a626f99dde5c4795134c7875b6(userName, value))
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
                if (StaticHolder060.c0ac517a626f99dde5c4795134c7875b6(password, value))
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
                if (StaticHolder060.c0ac517a626f99dde5c4795134c7875b6(clientSecret, value))
                {
                    clientSecret = value;
                    OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3101));
                }
            }
        }
        /// <summary>
        /// Indexer used for per-field validation: it returns a message for the user name or client
        /// secret column when the helper check on that field holds, and null for every other
        /// column.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (StaticHolder008.c0ac517a626f99dde5c4795134c7875b6(columnName, EmbeddedStringReader.ReadPackedString(3067)))
                {
                    if (!SingletonHolder143.c0ac517a626f99dde5c4795134c7875b6(userName))
                        return null;
                    return EmbeddedStringReader.ReadPackedString(3126);
                }
                if (StaticHolder008.c0ac517a626f99dde5c4795134c7875b6(columnName, EmbeddedStringReader.ReadPackedString(3101)))
                {
                    if (!SingletonHolder143.c0ac517a626f99dde5c4795134c7875b6(clientSecret))
                        return null;
                    return EmbeddedStringReader.ReadPackedString(3126);
                }
                // Columns other than the two checked ones never produce a validation message.
                return null;
            }
        }
        public bool CanLogin()
        {
            bool b = false;
            // Login is enabled when either of the two values passes the first check, but the
            // second check on the same value can turn it back off, so that check always wins.
            if (SingletonHolder143.c0ac517a626f99dde5c4795134c7875b6(SingletonHolder008.c0ac517a626f99dde5c4795134c7875b6(this)) || SingletonHolder143.c0ac517a626f99dde5c4795134c7875b6(Marker148.c0ac517a626f99dde5c4795134c7875b6(this)))
            {
                b = true;
            }
            // This runs after the first test on purpose; reordering it would let the first result
            // override it.
            if (!Marker024.c0ac517a626f99dde5c4795134c7875b6(Marker148.c0ac517a626f99dde5c4795134c7875b6(this)))
            {
                b = false;
            }
            return b;
        }
        public bool CanOpenPlaylistLink()
        {
            bool b = false;
            if (SingletonHolder143.c0ac517a626f99dde5c4795134c7875b6(DualHolder061.c0ac517a626f99dde5c4795134c7875b6(this)))
            {
                b = true;
            }
            return b;
        }
        public void ValidateCredentials()
        {
            c123a3b481018d853f2427e2963e52a79.c0ac517a626f99dde5c4795134c7875b6(SingletonHolder008.c0ac517a626f99dde5c4795134c7875b6(this));
            c174ceb0c49d5468a20a6f6f7c2694459.c0ac517a626f99dde5c4795134c7875b6(Marker148.c0ac517a626f99dde5c4795134c7875b6(this));
        }
        public bool IsLoginClicked
        {
            get
            {
                return isLoginClicked;
            }
            set
            {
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
                // The value is stored and notified only when the helper returns true; otherwise
                // the setter leaves the current id in place.
                if (!StaticHolder060.c0ac517a626f99dde5c4795134c7875b6(playlistId, value))
					return;
                playlistId = value;
                OnPropertyChanged(EmbeddedStringReader.ReadPackedString(3406));
            }
        }
        /// <summary>
        /// Wires the two command-related members from the shared instance; call it before the
        /// screens bind to those commands.
        /// </summary>
        internal void InitializeCommands()
        {
            SingletonHolder024.c0ac517a626f99dde5c4795134c7875b6(this, SingletonHolder022.c012ef316b2adeb9700089d09dc03c1d2(InstanceHolder050.c0ac517a626f99dde5c4795134c7875b6()));
            DualHolder138.c0ac517a626f99dde5c4795134c7875b6(this, SingletonHolder041.c012ef316b2adeb9700089d09dc03c1d2(InstanceHolder050.c0ac517a626f99dde5c4795134c7875b6()));
        }
        public DelegateCommand AddURL2PlaylistCommand
        {
            get => addUrlToPlaylistCommand;
            private set => addUrlToPlaylistCommand = value;
        }
        /// <summary>
        /// A null entry is ignored. When an entry with the same key already exists, it is moved to
        /// the last position instead of being added a second time, so the list never holds
        /// duplicates by that key.
        /// </summary>
        void AddSongToList(VideoEntry b)
        {
            if (b != null)
            {
                int e = StaticHolder089.c012ef316b2adeb9700089d09dc03c1d2(songList, songList.Where(f => StaticHolder008.c0ac517a626f99dde5c4795134c7875b6(ProtectedHolder079.c012ef316b2adeb9700089d09dc03c1d2(f), ProtectedHolder079.c012ef316b2adeb9700089d09dc03c1d2(b))).FirstOrDefault());
                if (e > -1)
                {
                    // The target index is count minus one, so the existing entry ends up at the
                    // end of the list.
                    ProtectedHolder051.c012ef316b2adeb9700089d09dc03c1d2(songList, e, c17d6bfc1f6f8b59a3fc0a76a22ea9d3d.c012ef316b2adeb9700089d09dc03c1d2(songList) - 1);
                    return;
                }
                SingletonHolder056.c012ef316b2adeb9700089d09dc03c1d2(songList, b);
            }
        }
        async void AddUrlFromClipboard()
        {
            string songUrl;
            // The clipboard is read as plain text, and that text is stored on the view model
            // before any check, so the field shows it even when it is rejected.
            string text = ProtectedHolder087.c012ef316b2adeb9700089d09dc03c1d2(SingletonHolder85.c0ac517a626f99dde5c4795134c7875b6(System.Windows.TextDataFormat.Text));
            songUrl = text;
            ProtectedHolder080.c012ef316b2adeb9700089d09dc03c1d2(this, songUrl);
            // Text that fails either check is reported in a message box and nothing is added.
            if (!c4487492b03d57fa68a173c5060e5b7d6.cb5c046df7bd50ef9e88f3ec823745a80(songUrl) || !SingletonHolder48.c012ef316b2adeb9700089d09dc03c1d2(songUrl, EmbeddedStringReader.ReadPackedString(46969)))
            {
                Marker068.c0ac517a626f99dde5c4795134c7875b6(InstanceHolder004.c0ac517a626f99dde5c4795134c7875b6(EmbeddedStringReader.ReadPackedString(46980), songUrl), EmbeddedStringReader.ReadPackedString(47055), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            // When the flag checked here is set, the current list is cleared and the flag is reset
            // before new entries are added.
            if (SingletonHolder009.c012ef316b2adeb9700089d09dc03c1d2(this))
            {
                SingletonHolder89.c012ef316b2adeb9700089d09dc03c1d2(StaticHolder086.c012ef316b2adeb9700089d09dc03c1d2(this));
                SingletonHolder30.c012ef316b2adeb9700089d09dc03c1d2(this, false);
            }
            // index counts the entries added from the playlist branch; the single-video step below
            // runs only while it stays below ten.
            int index = 0;
            string nextPageToken = string.Empty;
            if (c135c1e1c6df19cad42d7852a6fff8b8f.c012ef316b2adeb9700089d09dc03c1d2(c4487492b03d57fa68a173c5060e5b7d6.c81cf239fae0e71fb843fabb28db49af0(c13a695d9ef4098e119b04c9297d5c6d0.c0ac517a626f99dde5c4795134c7875b6(Marker080.c0ac517a626f99dde5c4795134c7875b6(c4487492b03d57fa68a173c5060e5b7d6.c121ca4f1c8a304195e263ea291a6b416(c4487492b03d57fa68a173c5060e5b7d6.cad9b6cfa42b8fcbb7ad504976c5ee238(songUrl))))), EmbeddedStringReader.ReadPackedString(44316), ref nextPageToken))
            {
                try
                {
                    // The first request uses the link itself; later pages build the request from
                    // the list URL and the page token.
                    string listRequestUrl = SingletonHolder1462.c012ef316b2adeb9700089d09dc03c1d2(nextPageToken, EmbeddedStringReader.ReadPackedString(47096)) ? songUrl : InstanceHolder004.c0ac517a626f99dde5c4795134c7875b6(ccf36f195560f4ccbf0a45cd7c486a6ec.listUrl, nextPageToken);
                    List<SongDto> entryItems = await c06453668d9f25bb560f98751bdba97d0.cfdc8bd0bb8fd165a85073108fa9a4389(listRequestUrl);
                    foreach (SongDto entry in entryItems)
                    {
                        index++;
                        AddSongToList(new VideoEntry(entry));
                    }
                }
                catch (Exception ex)
                {
                    Marker068.c0ac517a626f99dde5c4795134c7875b6(ex.Message, MainApplication.Caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            }
            string vidId = string.Empty;
            string vidImgUrl = string.Empty;
            // Fewer than ten playlist entries, including none, means the link is treated as a
            // possible single video.
            if (index < 10)
            {
                bool isVideoUrl = c006dd7c630c5253cd8231c00df8f4bd4.c4a302e871139dfbeaaf0de0eea59ccd5(songUrl, out vidId);
                // A link that is neither a playlist with enough entries nor a video has a suffix
                // appended to the shown text, and the method stops.
                if (!isVideoUrl)
                {
                    ProtectedHolder080.c012ef316b2adeb9700089d09dc03c1d2(this, InstanceHolder004.c0ac517a626f99dde5c4795134c7875b6(StaticHolder114.c012ef316b2adeb9700089d09dc03c1d2(this), EmbeddedStringReader.ReadPackedString(47101)));
                    return;
                }
                try
                {
                    IEnumerable<TrackItem> list = c006dd7c630c5253cd8231c00df8f4bd4.c8134bdfe8a7bd5e5e140ac0a083cf964(vidId, true);
                    // First throws when no item matches both values; the catch below then skips
                    // adding the video.
                    TrackItem download = list.First(b => (int)StaticHolder109.c012ef316b2adeb9700089d09dc03c1d2(b) == 5 && InstanceHolder01.c012ef316b2adeb9700089d09dc03c1d2(b) == 1);
                    vidImgUrl = StaticHolder143.c012ef316b2adeb9700089d09dc03c1d2(download);
                    string videoTitle = SingletonHolder112.c012ef316b2adeb9700089d09dc03c1d2(vidId, 9);
                    AddSongToList(new VideoEntry(videoTitle, vidImgUrl));
                }
                catch
                {
                }
            }
            // Once the list holds more than ten entries, both flags are set to true.
            if (c17d6bfc1f6f8b59a3fc0a76a22ea9d3d.c012ef316b2adeb9700089d09dc03c1d2(StaticHolder086.c012ef316b2adeb9700089d09dc03c1d2(this)) > 10)
            {
                Marker098.c012ef316b2adeb9700089d09dc03c1d2(this, true);
                SingletonHolder078.c012ef316b2adeb9700089d09dc03c1d2(this, true);
            }
        }
        /// <summary>
        /// True while no entry of the list is still loading.
        /// </summary>
        public bool IsIdle()
        {
            return !songList.Any(entry => entry.Status == MainApplication.DL_STATUS_LOADING);
        }
        /// <summary>
        /// Lazily created and not synchronized; call it from the UI thread so only one instance is
        /// ever made.
        /// </summary>
        public static PlaylistViewModel GetInstance()
        {
            if (instance == null)
            {
                instance = new PlaylistViewModel();
            }
            return instance;
        }
    }
}
