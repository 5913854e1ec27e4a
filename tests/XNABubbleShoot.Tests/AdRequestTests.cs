using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Shared;
using Xunit;

namespace XNABubbleShoot.Tests
{
    /// <summary>
    /// AdRequest against the game server stand-in (stubs/GameServer), which each test feeds its own
    /// data. The ScreenManager constructor makes the game's first request, as in the game.
    /// </summary>
    public class AdRequestTests : IClassFixture<AdRequestTests.GameServerProcess>
    {
        /// <summary>
        /// The stand-in on a free port, set as the web proxy as the game run's http_proxy does (.NET
        /// reads http_proxy once per process, so the tests set the default proxy instead). The
        /// ScreenManager constructor also needs the activity and the save file, which DBHelper keeps
        /// in the current folder here.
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

                Environment.CurrentDirectory = folder;
                new DBHelper.DatabaseHelperClass().CreateDatabase();
                Activity1._instance ??= new Activity1();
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
        }

        static bool WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void VersionReplySetsServerTimeAdPriorityAndRefreshPeriod()
        {
            File.WriteAllText(server.DataFile, "version 3\npriority 2\nrefresh 30\n");
            AdRequest.CheckForVersion = false;
            MainPage.ServerTime = default;
            AdManager.adPriority = AdManager.AdPriority.Google;
            using (Game game = new Game())
            {
                ScreenManager screenManager = new ScreenManager(game);

                Assert.True(WaitUntil(() => AdRequest.CheckForVersion));
                Assert.Equal(DateTime.Today, MainPage.ServerTime);
                Assert.Equal(AdManager.AdPriority.Unity, AdManager.adPriority);
                Assert.Equal(30, screenManager.banner_ad_refresh_count);
                Assert.False(ScreenManager.isNewVersionAvailable);
            }
        }

        [Fact]
        public void NewerVersionSetsIsNewVersionAvailable()
        {
            File.WriteAllText(server.DataFile, "version 4\npriority 1\nrefresh 30\n");
            AdRequest.CheckForVersion = false;
            using (Game game = new Game())
            {
                new ScreenManager(game);

                Assert.True(WaitUntil(() => AdRequest.CheckForVersion));
                Assert.True(ScreenManager.isNewVersionAvailable);
            }
        }

        [Fact]
        public void AdsReplyYieldsClickAddressAndImage()
        {
            File.WriteAllText(server.DataFile, "ad ad1.png https://www.games-portal.example/games/1\n");
            AdRequest.CheckForVersion = true;
            using (Game game = new Game())
            {
                // The image is made on the game thread, so the device comes first and the game
                // loop runs until the image is there.
                ((IGraphicsDeviceManager)new GraphicsDeviceManager(game)).CreateDevice();
                ScreenManager screenManager = new ScreenManager(game);
                GamePlay.Instance.screenManager = screenManager;
                Task.Run(() =>
                {
                    WaitUntil(() => screenManager._bannerAd.Adimage != screenManager.blank);
                    game.Exit();
                });
                game.Run();

                Assert.Equal("https://www.games-portal.example/games/1", screenManager._bannerAd.CLickURL);
                Assert.Equal(480, screenManager._bannerAd.Adimage?.Width);
            }
        }

        [Fact]
        public void MalformedVersionReplyChangesNothing()
        {
            File.WriteAllText(server.DataFile, "version x\npriority 2\nrefresh 30\n");
            AdRequest.CheckForVersion = false;
            MainPage.ServerTime = default;
            AdManager.adPriority = AdManager.AdPriority.Google;
            server.ForgetLines();
            using (Game game = new Game())
            {
                ScreenManager screenManager = new ScreenManager(game);
                server.WaitForLine("CheckNewVersionAndroid.aspx");
                Thread.Sleep(500);

                Assert.False(AdRequest.CheckForVersion);
                Assert.Equal(default, MainPage.ServerTime);
                Assert.Equal(AdManager.AdPriority.Google, AdManager.adPriority);
                Assert.Equal(600, screenManager.banner_ad_refresh_count);
            }
        }
    }
}
