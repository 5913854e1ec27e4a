// Stand-in for the lightning demo library's Art class. The game calls only Art.Load and reads
// nothing that it loads, so there is nothing to load.
using Microsoft.Xna.Framework.Content;

namespace MonoGameLightningDemoLib
{
    public static class Art
    {
        public static void Load(ContentManager content)
        {
        }
    }
}
