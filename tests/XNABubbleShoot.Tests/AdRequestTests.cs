using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Shared;
using Xunit;

namespace XNABubbleShoot.Tests
{
    /// <summary>
    /// AdRequest of the running game (GameHost) against the game server stand-in
    /// (stubs/GameServer), which each test feeds its own data.
    /// </summary>
    public class AdRequestTests : IClassFixture<AdRequestTests.GameServerProcess>
    {
        /// <summary>
        /// The stand-in on a free port, set as the web proxy as the game run's http_proxy does (.NET
        /// reads http_proxy once per process, so the tests set the default proxy instead).
        /// </summary>
        public class GameServerProcess : IDisposable
        {
            public readonly string DataFile;
            readonly Process process;
            readonly BlockingCollection<string> lines = new BlockingCollection<string>();

            public GameServerProcess()
            {
                string folder = Directory.CreateTempSubdirectory("AdRequestTests").FullName;
                DataFile = Path.Combine(folder, "GameServer.txt");
                TcpListener freePort = new TcpListener(IPAddress.Loopback, 0);
                freePort.Start();
                int port = ((IPEndPoint)freePort.LocalEndpoint).Port;
                freePort.Stop();

                ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
                start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "GameServer.dll"));
                start.ArgumentList.Add(port.ToString());
                start.ArgumentList.Add(DataFile);
                process = Process.Start(start);
                process.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
                process.BeginOutputReadLine();
                WaitForLine("listening");
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            }

            /// <summary>Drops the server's console lines so far, so WaitForLine sees only later ones.</summary>
            public void ForgetLines()
            {
                string line;
                while (lines.TryTake(out line))
                {
                }
            }

            /// <summary>Waits for the server's next console line that contains the text.</summary>
            public void WaitForLine(string text)
            {
                string line;
                while (lines.TryTake(out line, 10000))
                {
                    if (line.Contains(text))
                        return;
                }
                throw new TimeoutException("The game server printed no line with " + text);
            }

            public void Dispose()
            {
                process.Kill();
            }
        }

        readonly GameServerProcess server;

        public AdRequestTests(GameServerProcess server)
        {
            this.server = server;
            GameHost.Start();
        }

        static bool WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        /// <summary>The game's next request, as its timer makes it, against the given server data.</summary>
        void Request(string data, bool versionChecked)
        {
            File.WriteAllText(server.DataFile, data);
            AdRequest.CheckForVersion = versionChecked;
            server.ForgetLines();
            GameHost.Screens._bannerAd.RequestAd();
        }

        [Fact]
        public void VersionReplySetsServerTimeAdPriorityAndRefreshPeriod()
        {
            MainPage.ServerTime = default;
            AdManager.adPriority = AdManager.AdPriority.Google;
            Request("version 3\npriority 2\nrefresh 30\n", false);

            Assert.True(WaitUntil(() => AdRequest.CheckForVersion));
            Assert.Equal(DateTime.Today, MainPage.ServerTime);
            Assert.Equal(AdManager.AdPriority.Unity, AdManager.adPriority);
            Assert.Equal(30, GameHost.Screens.banner_ad_refresh_count);
            Assert.False(ScreenManager.isNewVersionAvailable);
        }

        [Fact]
        public void VersionReplyWithoutDateStillSetsAdPriority()
        {
            // A server that answers only version and priority, in place of the stand-in.
            TcpListener shortServer = new TcpListener(IPAddress.Loopback, 0);
            shortServer.Start();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)shortServer.LocalEndpoint).Port);
            try
            {
                AdManager.adPriority = AdManager.AdPriority.Google;
                AdRequest.CheckForVersion = false;
                GameHost.Screens._bannerAd.RequestAd();
                using (TcpClient client = shortServer.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 3\r\nConnection: close\r\n\r\n3#2"));
                }

                Assert.True(WaitUntil(() => AdRequest.CheckForVersion));
                Assert.Equal(AdManager.AdPriority.Unity, AdManager.adPriority);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                shortServer.Stop();
            }
        }

        [Fact]
        public void NewerVersionSetsIsNewVersionAvailable()
        {
            Request("version 4\npriority 1\nrefresh 600\n", false);

            Assert.True(WaitUntil(() => AdRequest.CheckForVersion));
            Assert.True(ScreenManager.isNewVersionAvailable);
            ScreenManager.isNewVersionAvailable = false;
        }

        [Fact]
        public void AdsReplyYieldsClickAddressAndImage()
        {
            AdRequest bannerAd = GameHost.Screens._bannerAd;
            Request("ad ad1.png https://www.games-portal.example/games/1\n", true);

            // The image is made on the game thread once the web client has it.
            Assert.True(WaitUntil(() => bannerAd.Adimage != GameHost.Screens.blank));
            Assert.Equal("https://www.games-portal.example/games/1", bannerAd.CLickURL);
            Assert.Equal(480, bannerAd.Adimage.Width);
        }

        [Fact]
        public void MalformedVersionReplyChangesNothing()
        {
            MainPage.ServerTime = default;
            AdManager.adPriority = AdManager.AdPriority.Google;
            int refresh = GameHost.Screens.banner_ad_refresh_count;
            Request("version x\npriority 2\nrefresh 30\n", false);
            server.WaitForLine("CheckNewVersionAndroid.aspx");
            Thread.Sleep(500);

            Assert.False(AdRequest.CheckForVersion);
            Assert.Equal(default, MainPage.ServerTime);
            Assert.Equal(AdManager.AdPriority.Google, AdManager.adPriority);
            Assert.Equal(refresh, GameHost.Screens.banner_ad_refresh_count);
        }
    }
}
