using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Shared;

namespace XNABubbleShoot.Tests
{
    /// <summary>
    /// The game, started as the Android host starts it (Activity1's lifecycle, Game.Run on a thread of
    /// its own, in a fresh folder for its save file, with the game server stand-in beside it). Tests
    /// reach it through the activity's UI thread, which is the game thread, as the ad and dialog
    /// callbacks do.
    /// </summary>
    public static class GameHost
    {
        static Activity1 activity;
        static readonly MethodInfo addTouch = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });

        public static ScreenManager Screens => ScreenManager._instance;

        /// <summary>The game's web server, as the README's start runs it beside the game.</summary>
        public static GameServerProcess Server { get; private set; }

        /// <summary>
        /// The stand-in on a free port, set as the web proxy as the game run's http_proxy does (.NET
        /// reads http_proxy once per process, so the tests set the default proxy instead).
        /// </summary>
        public class GameServerProcess
        {
            public readonly string DataFile;
            readonly Process process;
            readonly BlockingCollection<string> lines = new BlockingCollection<string>();

            public GameServerProcess()
            {
                string folder = Directory.CreateTempSubdirectory("GameServer").FullName;
                DataFile = Path.Combine(folder, "GameServer.txt");
                File.WriteAllText(DataFile, "");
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
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => process.Kill();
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
        }

        /// <summary>Starts the game once per test run and waits for the main menu.</summary>
        public static void Start()
        {
            if (activity != null)
                return;
            new TempDirectory();    // the game's own folder, kept for the whole run
            Server = new GameServerProcess();
            activity = new Activity1();
            new Thread(() =>
            {
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
            }) { IsBackground = true }.Start();
            SpinWait.SpinUntil(() => Activity1._instance != null && ScreenManager._instance != null, TimeSpan.FromSeconds(30));
            Server.WaitForLine("CheckNewVersionAndroid.aspx");    // the start's version request, answered
            Until(() => ScreenManager.updateableGameScreen == MainPage.Instance, 60);
        }

        /// <summary>Runs the action on the game thread, between two updates, and waits for it.</summary>
        public static T Do<T>(Func<T> action)
        {
            var done = new TaskCompletionSource<T>();
            Activity1._instance.RunOnUiThread(() =>
            {
                try { done.SetResult(action()); }
                catch (Exception e) { done.SetException(e); }
            });
            if (!done.Task.Wait(TimeSpan.FromSeconds(30)))
                throw new TimeoutException("The game thread did not run the action.");
            return done.Task.Result;
        }

        public static void Do(Action action) => Do(() => { action(); return 0; });

        /// <summary>Lets the game run until the condition, read on the game thread, holds.</summary>
        public static void Until(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!Do(condition))
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("The game did not reach the expected state.");
            }
        }

        /// <summary>Lets the game run about this many updates.</summary>
        public static void Step(int updates)
        {
            for (int i = 0; i < updates; i++)
                Do(() => { });
        }

        /// <summary>A finger on the screen, as the host feeds the mouse, then one update.</summary>
        public static void Touch(TouchLocationState state, Vector2 screen)
        {
            Do(() => addTouch.Invoke(null, new object[] { 1, state, screen }));
            Step(1);
        }

        public static void Tap(Vector2 screen)
        {
            Touch(TouchLocationState.Pressed, screen);
            Touch(TouchLocationState.Released, screen);
        }
    }
}
