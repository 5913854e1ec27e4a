/*
 * These tests drive the game's ad request against controlled server replies. Each test writes the
 * reply the server should give, then calls RequestAd on the banner. With CheckForVersion false,
 * the request is handled as a version check, which sets the flag true once it succeeds. With the
 * flag true, the reply is read as an ad. The tests then poll shared static state until the game's
 * asynchronous handling shows, so each test first resets the statics it asserts on.
 */
using System;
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
    public class AdRequestTests
    {
        public AdRequestTests()
        {
            // xUnit builds a new instance for every test, so GameHost.Start runs before each one.
            GameHost.Start();
        }

        static bool WaitUntil(Func<bool> condition)
        {
            // This polls up to 100 times at 100 ms, about ten seconds. The final check lets a
            // condition met during the last sleep still pass.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        /// <summary>The game's next request, as its timer makes it, against the given server data.</summary>
        void Request(string data, bool versionChecked)
        {
            File.WriteAllText(GameHost.Server.DataFile, data);
            AdRequest.CheckForVersion = versionChecked;
            // The data file is written and the recorded lines cleared before RequestAd. That way
            // the server answers with this test's data, and a later WaitForLine cannot be met by
            // an earlier test's request.
            GameHost.Server.ForgetLines();
            GameHost.Screens._bannerAd.RequestAd();
        }

        [Fact]
        public void VersionReplySetsServerTimeAdPriorityAndRefreshPeriod()
        {
            MainPage.ServerTime = default;
            AdManager.adPriority = AdManager.AdPriority.Google;
            // In this reply, priority 2 is expected to become AdPriority.Unity and refresh 30 to
            // become banner_ad_refresh_count. Version 3 is not expected to count as newer, while
            // the version 4 test below shows that 4 does.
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
                    // The request headers are read up to the blank line before any answer is sent.
                    // The body is only the two values 3 and 2 joined by '#', three bytes as
                    // Content-Length states.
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
            // Version 4 is newer than the version the game expects, unlike 3 in the first test.
            // The flag is cleared afterwards so it does not carry into other tests.
            Request("version 4\npriority 1\nrefresh 600\n", false);

            Assert.True(WaitUntil(() => AdRequest.CheckForVersion));
            Assert.True(ScreenManager.isNewVersionAvailable);
            ScreenManager.isNewVersionAvailable = false;
        }

        [Fact]
        public void AdsReplyYieldsClickAddressAndImage()
        {
            AdRequest bannerAd = GameHost.Screens._bannerAd;
            // With CheckForVersion already true, the reply is read as an ad line: an image name,
            // then the click address.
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
            // A non-numeric version is sent. WaitForLine confirms the request reached the server,
            // and the half-second sleep gives the reply time to be handled before the test checks
            // that nothing changed.
            GameHost.Server.WaitForLine("CheckNewVersionAndroid.aspx");
            Thread.Sleep(500);

            // The flag staying false shows the whole reply was rejected: neither priority nor
            // refresh was applied.
            Assert.False(AdRequest.CheckForVersion);
            Assert.Equal(default, MainPage.ServerTime);
            Assert.Equal(AdManager.AdPriority.Google, AdManager.adPriority);
            Assert.Equal(refresh, GameHost.Screens.banner_ad_refresh_count);
        }
    }
}
