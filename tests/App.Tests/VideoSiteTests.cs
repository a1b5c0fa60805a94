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
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            address = "http://127.0.0.1:" + port + "/";
            server = new VideoSiteServer(address, Path.Combine(Path.GetDirectoryName(typeof(VideoSiteServer).Assembly.Location), "site.json"));
            server.Start();
            Settings.Default.VideoSiteAddress = address;
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public async System.Threading.Tasks.Task PlaylistLongerThanAPageGivesAllEntriesInOrder()
        {
            var songs = await c06453668d9f25bb560f98751bdba97d0.cfdc8bd0bb8fd165a85073108fa9a4389(ccf36f195560f4ccbf0a45cd7c486a6ec.listUrl + "PLdemo");

            Assert.Equal(new[] { "vid00000001", "vid00000002", "vid00000003", "vid00000004", "vid00000005" }, songs.Select(s => s.VideoId));
            Assert.Equal("Morning Walk", songs[0].Title);
            Assert.Equal("Last Train", songs[4].Title);
        }

        [Fact]
        public void WatchLinkGivesThePathAndTheTrackTheViewModelPicks()
        {
            string path;
            Assert.True(c006dd7c630c5253cd8231c00df8f4bd4.c4a302e871139dfbeaaf0de0eea59ccd5(address + "watch?v=vid00000004&t=10", out path));
            Assert.Equal("/watch?v=vid00000004", path);
            Assert.Equal("vid00000004", path.Substring(9));

            var tracks = c006dd7c630c5253cd8231c00df8f4bd4.c8134bdfe8a7bd5e5e140ac0a083cf964(path, true);

            Assert.Equal("Quiet Hours", tracks.First(t => (int)t.Kind == 5 && t.Number == 1).Title);
        }

        [Theory]
        [InlineData("http://127.0.0.1/playlist?list=PLdemo")]
        [InlineData("http://127.0.0.1/watch?t=10")]
        [InlineData("not a link")]
        public void LinkThatNamesNoVideoAnswersFalse(string link)
        {
            string path;
            Assert.False(c006dd7c630c5253cd8231c00df8f4bd4.c4a302e871139dfbeaaf0de0eea59ccd5(link, out path));
        }

        [Fact]
        public async System.Threading.Tasks.Task UnknownPlaylistOrVideoThrows()
        {
            await Assert.ThrowsAsync<WebException>(() => c06453668d9f25bb560f98751bdba97d0.cfdc8bd0bb8fd165a85073108fa9a4389(ccf36f195560f4ccbf0a45cd7c486a6ec.listUrl + "PLnone"));
            Assert.Throws<WebException>(() => c006dd7c630c5253cd8231c00df8f4bd4.c8134bdfe8a7bd5e5e140ac0a083cf964("/watch?v=none", true));
        }

        [Fact]
        public void LinkHelpersReadTheQuery()
        {
            Assert.True(c4487492b03d57fa68a173c5060e5b7d6.cb5c046df7bd50ef9e88f3ec823745a80("https://example.org/watch?v=a"));
            Assert.False(c4487492b03d57fa68a173c5060e5b7d6.cb5c046df7bd50ef9e88f3ec823745a80("ftp://example.org/a"));
            Assert.False(c4487492b03d57fa68a173c5060e5b7d6.cb5c046df7bd50ef9e88f3ec823745a80("watch?v=a"));

            string query = c4487492b03d57fa68a173c5060e5b7d6.c121ca4f1c8a304195e263ea291a6b416(c4487492b03d57fa68a173c5060e5b7d6.cad9b6cfa42b8fcbb7ad504976c5ee238("http://h/p?list=PL1&flag&v=x=y"));
            var pairs = c4487492b03d57fa68a173c5060e5b7d6.c81cf239fae0e71fb843fabb28db49af0(query);

            Assert.Equal("PL1", pairs["list"]);
            Assert.Equal("", pairs["flag"]);
            Assert.Equal("x=y", pairs["v"]);
        }
    }
}
