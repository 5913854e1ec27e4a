// Stand-in for Android's Android.Content, Android.Content.PM, Android.OS and Android.Net types the game
// uses: contexts, intents, dialog interfaces, the package manager and the asset folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        /// <summary>The package attribute of Properties/AndroidManifest.xml.</summary>
        public string PackageName => (string)XDocument.Load(TitleContainer.OpenStream("Properties/AndroidManifest.xml")).Root.Attribute("package");
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public string Action { get; }
        public Android.Net.Uri Data { get; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }
    }

    public interface IDialogInterface { }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public int Which { get; }
        public DialogClickEventArgs(int which) { Which = which; }
    }

    /// <summary>The APK's assets/ folder: on desktop the game's output folder, where src/Assets lands.</summary>
    public class AssetManager
    {
        public Stream Open(string fileName) => TitleContainer.OpenStream(fileName);
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum ConfigChanges { Keyboard = 0x10, KeyboardHidden = 0x20, Orientation = 0x80, ScreenSize = 0x400 }

    public class ResolveInfo { }

    public class PackageManager
    {
        /// <summary>On desktop the host handles every intent itself, by printing it (Activity.StartActivity).</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) => new List<ResolveInfo> { new ResolveInfo() };
    }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uri;
        Uri(string uri) { this.uri = uri; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uri;
    }
}

namespace Java.Lang
{
    public class Object { }
}
