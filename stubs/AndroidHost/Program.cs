// Stand-in for the Android system that launches the app: it creates the main activity,
// Shared.Activity1, and runs its lifecycle in Android's order. On desktop Game.Run() blocks inside
// OnCreate until the game's window closes.
namespace AndroidHost
{
    static class Program
    {
        static void Main()
        {
            var activity = new Shared.Activity1();
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
        }
    }
}
