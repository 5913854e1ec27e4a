// Stand-in for the Android host (Xamarin.Android's Android.App): the activity that hosts the game,
// its attribute, and AlertDialog. On desktop the activity's UI thread is the game thread, and the
// dialogs are shown on the console and answered from the keyboard (see HostInput.cs).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Microsoft.Xna.Framework;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        // Actions posted with RunOnUiThread, run by the host on the game thread.
        internal static readonly ConcurrentQueue<Action> uiQueue = new ConcurrentQueue<Action>();

        public Window Window { get; } = new Window();
        public AssetManager Assets { get; } = new AssetManager();
        public PackageManager PackageManager { get; } = new PackageManager();
        public Context ApplicationContext => this;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }

        // The lifecycle calls the Android system makes; the host program calls them in its order.
        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();

        /// <summary>The game's view becomes the content view: the host's input now reaches the game.</summary>
        public void SetContentView(View view) => HostInput.Attach();

        public void AddContentView(View view, ViewGroup.LayoutParams layoutParams) { }

        public void RunOnUiThread(Action action) => uiQueue.Enqueue(action);

        public void StartActivity(Intent intent) => Console.WriteLine("StartActivity: " + intent.Action + " " + intent.Data);

        /// <summary>On desktop the task leaving the screen ends the game's window.</summary>
        public bool MoveTaskToBack(bool nonRoot)
        {
            Console.WriteLine("MoveTaskToBack");
            HostInput.Running?.Exit();
            return true;
        }
    }

    public class AlertDialog
    {
        /// <summary>The dialog on screen, answered by the host (Y/Enter, N, Esc when cancelable).</summary>
        public static AlertDialog Showing { get; private set; }

        readonly Builder builder;
        AlertDialog(Builder builder) { this.builder = builder; }

        /// <summary>Presses the positive or negative button: its handler runs and the dialog closes.</summary>
        public void Answer(bool positive)
        {
            Showing = null;
            var handler = positive ? builder.positive : builder.negative;
            handler?.Invoke(this, new DialogClickEventArgs(positive ? -1 : -2));
        }

        internal void Cancel()
        {
            if (builder.cancelable)
                Showing = null;
        }

        public class Builder
        {
            internal string title, message, positiveText, negativeText;
            internal EventHandler<DialogClickEventArgs> positive, negative;
            internal bool cancelable = true;

            public Builder(Context context) { }

            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetMessage(string message) { this.message = message; return this; }
            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                positiveText = text; positive = handler; return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                negativeText = text; negative = handler; return this;
            }

            public AlertDialog Show()
            {
                Console.WriteLine("Dialog: " + title + (message == null ? "" : " - " + message)
                    + (positiveText == null ? "" : " [Y/Enter: " + positiveText + "]")
                    + (negativeText == null ? "" : " [N: " + negativeText + "]"));
                return Showing = new AlertDialog(this);
            }
        }
    }
}

namespace Microsoft.Xna.Framework
{
    /// <summary>Stand-in for MonoGame's Android activity: its OnCreate makes it Game.Activity.</summary>
    public class AndroidGameActivity : Android.App.Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Game.Activity = this;
            base.OnCreate(savedInstanceState);
        }
    }

    /// <summary>MonoGame for Android's static Game.Activity, as a C# 14 static extension property.</summary>
    public static class GameActivityExtension
    {
        static AndroidGameActivity activity;

        extension(Game)
        {
            public static AndroidGameActivity Activity
            {
                get => activity;
                set => activity = value;
            }
        }
    }
}
