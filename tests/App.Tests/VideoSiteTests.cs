/*
 * Tests the playlist, video and link readers against a local VideoSiteServer that serves site.json
 * from beside the server assembly. xUnit makes a new instance for each test, so each test starts
 * its own server on a free loopback port and disposes it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using App.Holders.Properties;
using VideoSite;
using Xunit;
using YTDataAccess;

namespace App.Tests
{
    public sealed class VideoSiteTests : IDisposable
    {
        readonly VideoSiteServer server;
        readonly string address;

        public VideoSiteTests()
        {
            // Port 0 lets the OS pick a free port, and the probe is stopped so the server can bind
            // that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            address = "http://127.0.0.1:" + port + "/";
            server = new VideoSiteServer(address, Path.Combine(Path.GetDirectoryName(typeof(VideoSiteServer).Assembly.Location), "site.json"));
            server.Start();
            // Points the shared setting at this test's server.
            Settings.Default.VideoSiteAddress = address;
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public async System.Threading.Tasks.Task PlaylistLongerThanAPageGivesAllEntriesInOrder()
        {
            // Expects all five entries in order, however the site pages the list.
            var songs = await PlaylistReader.ReadAllAsync(SiteUrls.listUrl + "PLdemo");

            Assert.Equal(new[] { "vid00000001", "vid00000002", "vid00000003", "vid00000004", "vid00000005" }, songs.Select(s => s.VideoId));
            Assert.Equal("Morning Walk", songs[0].Title);
            Assert.Equal("Last Train", songs[4].Title);
        }

        [Fact]
        public void WatchLinkGivesThePathAndTheTrackTheViewModelPicks()
        {
            string path;
            // The t parameter is dropped, and only the v value is kept in the path.
            Assert.True(VideoReader.TryGetVideoPath(address + "watch?v=vid00000004&t=10", out path));
            Assert.Equal("/watch?v=vid00000004", path);
            // Nine is the length of "/watch?v=", so the rest of the path is the video id.
            Assert.Equal("vid00000004", path.Substring(9));

            var tracks = VideoReader.ReadTracks(path, true);

            // Only the track with Kind 5 and Number 1 is checked.
            Assert.Equal("Quiet Hours", tracks.First(t => (int)t.Kind == 5 && t.Number == 1).Title);
        }

        /// <summary>
        /// Each input lacks a v parameter or is not a link at all.
        /// </summary>
        [Theory]
        [InlineData("http://127.0.0.1/playlist?list=PLdemo")]
        [InlineData("http://127.0.0.1/watch?t=10")]
        [InlineData("not a link")]
        public void LinkThatNamesNoVideoAnswersFalse(string link)
        {
            string path;
            Assert.False(VideoReader.TryGetVideoPath(link, out path));
        }

        [Fact]
        public async System.Threading.Tasks.Task UnknownPlaylistOrVideoThrows()
        {
            // Ids that are not in the site data make both readers throw WebException.
            await Assert.ThrowsAsync<WebException>(() => PlaylistReader.ReadAllAsync(SiteUrls.listUrl + "PLnone"));
            Assert.Throws<WebException>(() => VideoReader.ReadTracks("/watch?v=none", true));
        }

        [Fact]
        public void LinkHelpersReadTheQuery()
        {
            Assert.True(LinkHelper.IsWebLink("https://example.org/watch?v=a"));
            Assert.False(LinkHelper.IsWebLink("ftp://example.org/a"));
            Assert.False(LinkHelper.IsWebLink("watch?v=a"));

            // "flag" has no value, and v's value contains '='. The asserts expect an empty string
            // for the first and a split only at the first '=' for the second.
            string query = LinkHelper.GetQuery(LinkHelper.ToUri("http://h/p?list=PL1&flag&v=x=y"));
            var pairs = LinkHelper.ParseQuery(query);

            Assert.Equal("PL1", pairs["list"]);
            Assert.Equal("", pairs["flag"]);
            Assert.Equal("x=y", pairs["v"]);
        }
    }
}
