using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Windows;
using App.Holders.Properties;
using YTDataAccess;

// One-call forwarders that PlaylistViewModel and TimeSpanTextExtensions call through: a method
// c0ac517a… is a static call or a call on this, c012ef31… a call on its first argument, and
// Invoke(ref …) a call on a value type.
namespace App.Holders
{
    // Values and text
    internal static class SingletonHolder092 { internal static int Invoke(ref TimeSpan ts) { return ts.Days; } }
    internal static class Marker065 { internal static int Invoke(ref TimeSpan ts) { return ts.Hours; } }
    internal static class SingletonHolder005 { internal static int Invoke(ref TimeSpan ts) { return ts.Minutes; } }
    internal static class SingletonHolder072 { internal static string Invoke(ref int n) { return n.ToString(); } }
    internal static class SingletonHolder98 { internal static string Invoke(ref int n, string format) { return n.ToString(format); } }
    internal static class TextJoiner { internal static string Invoke(string format, string text) { return string.Format(format, text); } }
    internal static class InstanceHolder004
    {
        internal static string Invoke(string a, string b) { return string.Concat(a, b); }
        internal static string c0ac517a626f99dde5c4795134c7875b6(string a, string b) { return string.Concat(a, b); }
    }
    internal static class StaticHolder008 { internal static bool c0ac517a626f99dde5c4795134c7875b6(string a, string b) { return a == b; } }
    internal static class StaticHolder060 { internal static bool c0ac517a626f99dde5c4795134c7875b6(string a, string b) { return a != b; } }
    internal static class SingletonHolder143 { internal static bool c0ac517a626f99dde5c4795134c7875b6(string s) { return string.IsNullOrEmpty(s); } }
    internal static class Marker024 { internal static bool c0ac517a626f99dde5c4795134c7875b6(string s) { return string.IsNullOrWhiteSpace(s); } }
    internal static class ProtectedHolder087 { internal static string c012ef316b2adeb9700089d09dc03c1d2(string s) { return s.Trim(); } }
    internal static class SingletonHolder48 { internal static bool c012ef316b2adeb9700089d09dc03c1d2(string s, string t) { return s.Contains(t); } }
    internal static class SingletonHolder1462 { internal static bool c012ef316b2adeb9700089d09dc03c1d2(string s, string t) { return s.StartsWith(t); } }
    internal static class SingletonHolder112 { internal static string c012ef316b2adeb9700089d09dc03c1d2(string s, int start) { return s.Substring(start); } }
    internal static class Marker080 { internal static string c0ac517a626f99dde5c4795134c7875b6(string s) { return WebUtility.HtmlDecode(s); } }
    internal static class c13a695d9ef4098e119b04c9297d5c6d0 { internal static string c0ac517a626f99dde5c4795134c7875b6(string s) { return Uri.UnescapeDataString(s); } }
    internal static class c135c1e1c6df19cad42d7852a6fff8b8f
    {
        internal static bool c012ef316b2adeb9700089d09dc03c1d2(Dictionary<string, string> query, string key, ref string value) { return query.TryGetValue(key, out value); }
    }

    // Collections
    internal static class SingletonHolder08 { internal static ObservableCollection<VideoEntry> c0ac517a626f99dde5c4795134c7875b6() { return new ObservableCollection<VideoEntry>(); } }
    internal static class StaticHolder089 { internal static int c012ef316b2adeb9700089d09dc03c1d2(ObservableCollection<VideoEntry> list, VideoEntry item) { return list.IndexOf(item); } }
    internal static class ProtectedHolder051 { internal static void c012ef316b2adeb9700089d09dc03c1d2(ObservableCollection<VideoEntry> list, int from, int to) { list.Move(from, to); } }
    internal static class c17d6bfc1f6f8b59a3fc0a76a22ea9d3d { internal static int c012ef316b2adeb9700089d09dc03c1d2(ObservableCollection<VideoEntry> list) { return list.Count; } }
    internal static class SingletonHolder056 { internal static void c012ef316b2adeb9700089d09dc03c1d2(ObservableCollection<VideoEntry> list, VideoEntry item) { list.Add(item); } }
    internal static class SingletonHolder89 { internal static void c012ef316b2adeb9700089d09dc03c1d2(ObservableCollection<VideoEntry> list) { list.Clear(); } }
    internal static class ProtectedHolder079 { internal static string c012ef316b2adeb9700089d09dc03c1d2(VideoEntry entry) { return entry.VideoID; } }

    // The view model's members
    internal static class SingletonHolder008 { internal static string c0ac517a626f99dde5c4795134c7875b6(PlaylistViewModel vm) { return vm.UserName; } }
    internal static class Marker148 { internal static string c0ac517a626f99dde5c4795134c7875b6(PlaylistViewModel vm) { return vm.ClientSecret; } }
    internal static class DualHolder061 { internal static string c0ac517a626f99dde5c4795134c7875b6(PlaylistViewModel vm) { return vm.PlaylistID; } }
    internal static class SingletonHolder024 { internal static void c0ac517a626f99dde5c4795134c7875b6(PlaylistViewModel vm, bool b) { vm.CanAddSongUrl = b; } }
    internal static class DualHolder138 { internal static void c0ac517a626f99dde5c4795134c7875b6(PlaylistViewModel vm, bool b) { vm.NeedClearCommittedPlaylist = b; } }
    internal static class ProtectedHolder080 { internal static void c012ef316b2adeb9700089d09dc03c1d2(PlaylistViewModel vm, string s) { vm.SongUrlToAdd = s; } }
    internal static class StaticHolder114 { internal static string c012ef316b2adeb9700089d09dc03c1d2(PlaylistViewModel vm) { return vm.SongUrlToAdd; } }
    internal static class SingletonHolder009 { internal static bool c012ef316b2adeb9700089d09dc03c1d2(PlaylistViewModel vm) { return vm.NeedClearCommittedPlaylist; } }
    internal static class SingletonHolder30 { internal static void c012ef316b2adeb9700089d09dc03c1d2(PlaylistViewModel vm, bool b) { vm.NeedClearCommittedPlaylist = b; } }
    internal static class StaticHolder086 { internal static ObservableCollection<VideoEntry> c012ef316b2adeb9700089d09dc03c1d2(PlaylistViewModel vm) { return vm.SongList; } }
    internal static class Marker098 { internal static void c012ef316b2adeb9700089d09dc03c1d2(PlaylistViewModel vm, bool b) { vm.CanClearAll = b; } }
    internal static class SingletonHolder078 { internal static void c012ef316b2adeb9700089d09dc03c1d2(PlaylistViewModel vm, bool b) { vm.CanCreatePlaylist = b; } }

    // Settings, user settings and the desktop
    internal static class InstanceHolder050 { internal static Settings c0ac517a626f99dde5c4795134c7875b6() { return Settings.Default; } }
    internal static class SingletonHolder022 { internal static bool c012ef316b2adeb9700089d09dc03c1d2(Settings settings) { return settings.CanAddSongUrl; } }
    internal static class SingletonHolder041 { internal static bool c012ef316b2adeb9700089d09dc03c1d2(Settings settings) { return settings.ClearPlaylistOnAdd; } }
    internal static class c123a3b481018d853f2427e2963e52a79 { internal static void c0ac517a626f99dde5c4795134c7875b6(string s) { UserSettings.CurrentUser = s; } }
    internal static class c174ceb0c49d5468a20a6f6f7c2694459 { internal static void c0ac517a626f99dde5c4795134c7875b6(string s) { UserSettings.CurrentSecret = s; } }
    internal static class SingletonHolder85 { internal static string c0ac517a626f99dde5c4795134c7875b6(TextDataFormat format) { return Clipboard.GetText(format); } }
    internal static class Marker068
    {
        internal static MessageBoxResult c0ac517a626f99dde5c4795134c7875b6(string text, string caption, MessageBoxButton button, MessageBoxImage image) { return MessageBox.Show(text, caption, button, image); }
    }

    // The video site's tracks
    internal static class StaticHolder109 { internal static TrackKind c012ef316b2adeb9700089d09dc03c1d2(TrackItem track) { return track.Kind; } }
    internal static class InstanceHolder01 { internal static int c012ef316b2adeb9700089d09dc03c1d2(TrackItem track) { return track.Number; } }
    internal static class StaticHolder143 { internal static string c012ef316b2adeb9700089d09dc03c1d2(TrackItem track) { return track.Title; } }
}
