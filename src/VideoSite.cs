using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using App.Holders;
using App.Holders.Properties;
using Newtonsoft.Json.Linq;

// The program's reading of links, playlists and videos from the video site, whose address is in
// the settings. The site answers JSON; an unknown list or video answers 404, which WebClient
// throws as a WebException.
namespace YTDataAccess
{
    /// <summary>
    /// Kind of a video's track; the program downloads the muxed audio and video track.
    /// </summary>
    internal enum TrackKind
    {
        Audio = 1,
        Video = 2,
        Subtitle = 3,
        Thumbnail = 4,
        Muxed = 5
    }

    /// <summary>
    /// One track of a video as its watch page lists it.
    /// </summary>
    internal sealed class TrackItem
    {
        public TrackKind Kind { get; set; }
        public int Number { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// Link helpers.
    /// </summary>
    internal static class LinkHelper
    {
        /// <summary>True when the text is an absolute http or https link.</summary>
        internal static bool IsWebLink(string text)
        {
            Uri uri;
            return Uri.TryCreate(text, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>The link as a Uri.</summary>
        internal static Uri ToUri(string link)
        {
            return new Uri(link);
        }

        /// <summary>The link's query text without its leading '?'.</summary>
        internal static string GetQuery(Uri uri)
        {
            return uri.Query.TrimStart('?');
        }

        /// <summary>The query's name=value pairs; a later pair of the same name wins.</summary>
        internal static Dictionary<string, string> ParseQuery(string query)
        {
            var pairs = new Dictionary<string, string>();
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                if (equals < 0)
                    pairs[pair] = string.Empty;
                else
                    pairs[pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
            return pairs;
        }
    }

    /// <summary>
    /// Videos: recognises a video link and reads the video's tracks.
    /// </summary>
    internal static class VideoReader
    {
        /// <summary>True when the link names a video; path is then its "/watch?v=ID".</summary>
        internal static bool TryGetVideoPath(string link, out string path)
        {
            path = null;
            Uri uri;
            if (!Uri.TryCreate(link, UriKind.Absolute, out uri) || uri.AbsolutePath != "/watch")
                return false;
            string id;
            if (!LinkHelper.ParseQuery(uri.Query.TrimStart('?')).TryGetValue("v", out id) || id.Length == 0)
                return false;
            path = "/watch?v=" + id;
            return true;
        }

        /// <summary>
        /// The tracks of the video at path. The site lists a video's tracks only when the request
        /// asks for them, which withTracks does.
        /// </summary>
        internal static IEnumerable<TrackItem> ReadTracks(string path, bool withTracks)
        {
            string url = Settings.Default.VideoSiteAddress.TrimEnd('/') + path + (withTracks ? "&tracks=1" : "");
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                JToken tracks = JObject.Parse(client.DownloadString(url))["tracks"];
                return tracks == null ? new List<TrackItem>() : tracks.ToObject<List<TrackItem>>();
            }
        }
    }

    /// <summary>
    /// Playlists: reads every entry of a list.
    /// </summary>
    internal static class PlaylistReader
    {
        /// <summary>The entries of the list at url, following the site's next-page tokens.</summary>
        internal static async Task<List<SongDto>> ReadAllAsync(string url)
        {
            var songs = new List<SongDto>();
            string pageToken = null;
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                do
                {
                    string pageUrl = pageToken == null ? url : url + "&pageToken=" + Uri.EscapeDataString(pageToken);
                    JObject page = JObject.Parse(await client.DownloadStringTaskAsync(pageUrl));
                    songs.AddRange(page["items"].ToObject<List<SongDto>>());
                    pageToken = (string)page["nextPageToken"];
                }
                while (!string.IsNullOrEmpty(pageToken));
            }
            return songs;
        }
    }

    /// <summary>
    /// The site's list address, to which a list id is appended.
    /// </summary>
    internal static class SiteUrls
    {
        internal static string listUrl
        {
            get { return Settings.Default.VideoSiteAddress.TrimEnd('/') + "/playlist?list="; }
        }
    }
}
