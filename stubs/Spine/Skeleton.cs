// Stand-in for the Spine runtime's atlas, skeleton data and skeleton: it keeps the atlas's first
// page image, the skeleton's scale and the animations' names, and no bones, slots or attachments.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Spine
{
    public class XnaTextureLoader
    {
        private readonly GraphicsDevice device;

        public XnaTextureLoader(GraphicsDevice device)
        {
            this.device = device;
        }

        public Texture2D Load(string path)
        {
            using (Stream stream = TitleContainer.OpenStream(path))
            {
                return Texture2D.FromStream(device, stream, DefaultColorProcessors.PremultiplyAlpha);
            }
        }
    }

    /// <summary>
    /// Reads the page image named by the first line of the .atlas file, beside it; the regions
    /// that may follow are not read.
    /// </summary>
    public class Atlas
    {
        internal Texture2D Page;

        public Atlas(string path, XnaTextureLoader textureLoader)
        {
            using (StreamReader reader = new StreamReader(TitleContainer.OpenStream(path)))
            {
                string line = reader.ReadLine();
                while (line.Trim().Length == 0)
                    line = reader.ReadLine();
                Page = textureLoader.Load(Path.Combine(Path.GetDirectoryName(path), line.Trim()));
            }
        }
    }

    public class Animation
    {
        public string Name;
    }

    public class SkeletonData
    {
        public List<Animation> Animations = new List<Animation>();
        internal Texture2D Page;
        internal float Scale;
    }

    public class SkeletonJson
    {
        private readonly Atlas atlas;

        public SkeletonJson(Atlas atlas)
        {
            this.atlas = atlas;
            Scale = 1;
        }

        public float Scale { get; set; }

        /// <summary>
        /// Reads the names of the "animations" object of the .json file.
        /// </summary>
        public SkeletonData ReadSkeletonData(string path)
        {
            SkeletonData data = new SkeletonData { Page = atlas.Page, Scale = Scale };
            using (Stream stream = TitleContainer.OpenStream(path))
            using (JsonDocument json = JsonDocument.Parse(stream))
            {
                foreach (JsonProperty animation in json.RootElement.GetProperty("animations").EnumerateObject())
                    data.Animations.Add(new Animation { Name = animation.Name });
            }
            return data;
        }
    }

    public class Skeleton
    {
        internal Vector2 WorldPosition;

        public Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public SkeletonData Data { get; private set; }
        public float X { get; set; }
        public float Y { get; set; }

        /// <summary>
        /// Takes X and Y as the place the renderer draws the skeleton.
        /// </summary>
        public void UpdateWorldTransform()
        {
            WorldPosition = new Vector2(X, Y);
        }
    }
}
