// Stand-in for MonoGame.Extended's bitmap fonts: a font is a page image and a glyph table, read
// from Content/<name>.xnb by BitmapFontReader (the .xnb names the page, beside it, as a PNG), and
// drawn glyph by glyph on one line.
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Extended.BitmapFonts
{
    public class BitmapFont
    {
        internal Texture2D Page;
        internal Dictionary<char, BitmapFontGlyph> Glyphs = new Dictionary<char, BitmapFontGlyph>();

        /// <summary>The line's size as DrawString lays it out: the glyphs' advances by their tallest.</summary>
        public Vector2 MeasureString(string text)
        {
            Vector2 size = Vector2.Zero;
            foreach (char c in text)
            {
                BitmapFontGlyph glyph = Glyphs[c];
                size.X += glyph.Advance;
                size.Y = MathHelper.Max(size.Y, glyph.Offset.Y + glyph.Source.Height);
            }
            return size;
        }
    }

    internal struct BitmapFontGlyph
    {
        public Rectangle Source;
        public Vector2 Offset;
        public int Advance;
    }

    public static class BitmapFontExtensions
    {
        /// <summary>
        /// Draws the text as SpriteBatch draws a SpriteFont's: each glyph at its place on the
        /// line, the whole line turned about origin and scaled.
        /// </summary>
        public static void DrawString(this SpriteBatch spriteBatch, BitmapFont bitmapFont, string text, Vector2 position, Color color,
            float rotation, Vector2 origin, float scale, SpriteEffects effect, float layerDepth)
        {
            Vector2 pen = Vector2.Zero;
            foreach (char c in text)
            {
                BitmapFontGlyph glyph = bitmapFont.Glyphs[c];
                spriteBatch.Draw(bitmapFont.Page, position, glyph.Source, color, rotation, origin - pen - glyph.Offset, scale, effect, layerDepth);
                pen.X += glyph.Advance;
            }
        }
    }

    /// <summary>
    /// Reads, after the .xnb header: the page file name, the glyph count, then per glyph its
    /// char, source rectangle (x, y, width, height), offset (x, y) and advance, as Int32s.
    /// </summary>
    public class BitmapFontReader : ContentTypeReader<BitmapFont>
    {
        protected override BitmapFont Read(ContentReader input, BitmapFont existingInstance)
        {
            BitmapFont font = new BitmapFont();
            string page = Path.Combine(input.ContentManager.RootDirectory, Path.GetDirectoryName(input.AssetName), input.ReadString());
            GraphicsDevice graphicsDevice = ((IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService))).GraphicsDevice;
            using (Stream stream = TitleContainer.OpenStream(page))
            {
                font.Page = Texture2D.FromStream(graphicsDevice, stream, DefaultColorProcessors.PremultiplyAlpha);
            }
            int count = input.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                char c = input.ReadChar();
                BitmapFontGlyph glyph;
                glyph.Source = new Rectangle(input.ReadInt32(), input.ReadInt32(), input.ReadInt32(), input.ReadInt32());
                glyph.Offset = new Vector2(input.ReadInt32(), input.ReadInt32());
                glyph.Advance = input.ReadInt32();
                font.Glyphs[c] = glyph;
            }
            return font;
        }
    }
}
