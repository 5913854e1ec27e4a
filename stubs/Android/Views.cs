// Stand-in for Android's Android.Views and Android.Widget types the game uses: the window's
// system-UI flags and the layout that holds the ad banner. They keep the values they are given;
// the banner's layout prints when it is shown or hidden.
using System;
using Android.Content;

namespace Android.Views
{
    [Flags]
    public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, ImmersiveSticky = 4096 }

    public enum StatusBarVisibility { Visible = 0, Hidden = 1 }

    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 128 }

    [Flags]
    public enum GravityFlags { Center = 17, Bottom = 80 }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class View : Java.Lang.Object
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }
        public ViewStates Visibility { get; set; }
    }

    public class ViewGroup : View
    {
        public class LayoutParams
        {
            public const int MatchParent = -1;
            public int Width { get; }
            public int Height { get; }

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }
        }

        public void AddView(View child) { }
    }

    public class Window
    {
        public View DecorView { get; } = new View();
        public WindowManagerFlags Flags { get; private set; }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) { }

        // The game's one LinearLayout holds the ad banner, so a change in its visibility is the
        // banner shown or hidden, printed as the other ads print.
        public new ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                if (value != base.Visibility)
                    Console.WriteLine((value == ViewStates.Visible ? "Ad shown" : "Ad hidden") + ": banner");
                base.Visibility = value;
            }
        }

        public GravityFlags HorizontalGravity { get; private set; }
        public GravityFlags VerticalGravity { get; private set; }

        public void SetHorizontalGravity(GravityFlags gravity) => HorizontalGravity = gravity;
        public void SetVerticalGravity(GravityFlags gravity) => VerticalGravity = gravity;

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }
}
