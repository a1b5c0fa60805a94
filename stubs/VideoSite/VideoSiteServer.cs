// Stand-in for the video site and its update document: an HttpListener on a loopback address
// answering from site.json. /playlist?list=ID[&pageToken=N] gives a page of a list and the next
// page's token, /watch?v=ID[&tracks=1] a video's title (and its tracks when asked), /update the
// update document; anything unknown answers 404.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace VideoSite
{
    public sealed class VideoSiteServer : IDisposable
    {
        readonly JObject data;
        readonly HttpListener listener = new HttpListener();

        public VideoSiteServer(string prefix, string dataPath)
        {
            data = JObject.Parse(File.ReadAllText(dataPath));
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    Answer(context);
                }
            });
        }

        public void Dispose() => listener.Close();

        void Answer(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            JToken answer;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/playlist": answer = Playlist(query["list"], query["pageToken"]); break;
                case "/watch": answer = Video(query["v"], query["tracks"] == "1"); break;
                case "/update": answer = data["update"]; break;
                default: answer = null; break;
            }
            byte[] body = Encoding.UTF8.GetBytes(answer == null ? "not found" : answer.ToString());
            context.Response.StatusCode = answer == null ? 404 : 200;
            context.Response.ContentType = answer == null ? "text/plain" : "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        JToken Playlist(string id, string pageToken)
        {
            var ids = id == null ? null : data["playlists"][id] as JArray;
            if (ids == null) return null;
            int pageSize = (int)data["pageSize"];
            int start = 0;
            if (pageToken != null && !int.TryParse(pageToken, out start)) return null;
            var page = new JObject
            {
                ["items"] = new JArray(ids.Skip(start).Take(pageSize).Select(v => new JObject { ["videoId"] = v, ["title"] = data["videos"][(string)v]?["title"] }))
            };
            if (start + pageSize < ids.Count) page["nextPageToken"] = (start + pageSize).ToString();
            return page;
        }

        JToken Video(string id, bool withTracks)
        {
            var video = id == null ? null : data["videos"][id];
            if (video == null) return null;
            var page = new JObject { ["videoId"] = id, ["title"] = video["title"] };
            if (withTracks) page["tracks"] = video["tracks"];
            return page;
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8750/";
            using (var server = new VideoSiteServer(prefix, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site.json")))
            {
                server.Start();
                Console.WriteLine("Video site stand-in listening on " + prefix + " (Enter stops it)");
                Console.ReadLine();
            }
        }
    }
}
