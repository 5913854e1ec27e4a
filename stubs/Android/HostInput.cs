// Stand-in for the Android device's screen, input and UI thread: a game component the activity adds
// when the game's view becomes its content view. The game fills the screen; each update runs the
// actions posted with RunOnUiThread, feeds the left mouse button into TouchPanel as one finger,
// answers the dialog on screen (Y or Enter: positive, N: negative) and turns Esc into the back key.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using Android.App;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Android.App
{
    internal class HostInput : GameComponent
    {
        internal static Game Running;

        static readonly MethodInfo addTouchEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });

        // Keys pressed since the last update: a press and its release may both fall between two.
        readonly ConcurrentQueue<Keys> pressed = new ConcurrentQueue<Keys>();
        MouseState lastMouse;
        int touchId;

        HostInput(Game game) : base(game)
        {
            UpdateOrder = -1;
            game.Window.KeyDown += (sender, e) => pressed.Enqueue(e.Key);
        }

        /// <summary>Adds the host's input to the game being created (MonoGame's current Game).</summary>
        internal static void Attach()
        {
            var game = (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (game == null || game == Running)
                return;
            Running = game;
            // The game's view fills the device's screen, as on Android: the back buffer takes the
            // display's size from the start, not MonoGame's default.
            var graphics = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
            graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            game.Components.Add(new HostInput(game));
        }

        public override void Update(GameTime gameTime)
        {
            // Those posted while these run wait for the next update, as on the device's UI thread.
            for (int n = Activity.uiQueue.Count; n > 0 && Activity.uiQueue.TryDequeue(out var action); n--)
                action();

            while (pressed.TryDequeue(out var key))
            {
                var dialog = AlertDialog.Showing;
                if (dialog != null)
                {
                    if (key == Keys.Y || key == Keys.Enter)
                        dialog.Answer(true);
                    else if (key == Keys.N)
                        dialog.Answer(false);
                    else if (key == Keys.Escape)
                        dialog.Cancel();
                }
                else if (key == Keys.Escape)
                    BackKey();
            }

            var mouse = Mouse.GetState();
            var position = new Vector2(mouse.X, mouse.Y);
            if (mouse.LeftButton == ButtonState.Pressed && lastMouse.LeftButton == ButtonState.Released)
                addTouchEvent.Invoke(null, new object[] { ++touchId, TouchLocationState.Pressed, position });
            else if (lastMouse.LeftButton == ButtonState.Pressed)
            {
                // The finger moves to where it is lifted, however few updates the drag took.
                if (mouse.X != lastMouse.X || mouse.Y != lastMouse.Y)
                    addTouchEvent.Invoke(null, new object[] { touchId, TouchLocationState.Moved, position });
                if (mouse.LeftButton == ButtonState.Released)
                    addTouchEvent.Invoke(null, new object[] { touchId, TouchLocationState.Released, position });
            }
            lastMouse = mouse;
        }

        /// <summary>What Android's back key reaches in the game: ScreenManager.onBackKey.</summary>
        static void BackKey()
        {
            var screenManager = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("XNABubbleShoot.ScreenManager")).FirstOrDefault(t => t != null);
            var instance = screenManager?.GetField("_instance").GetValue(null);
            screenManager?.GetMethod("onBackKey").Invoke(instance, null);
        }
    }
}
