// Stand-in for the FlatRedBall engine, written from this game's calls; not the engine itself.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FlatRedBall.Graphics
{
    /// <summary>
    /// Only the world (a null layer) is used here.
    /// </summary>
    public class Layer
    {
    }

    public interface IDestroyable
    {
        void Destroy();
    }

    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// The game's bitmap font art is not shipped: every text is drawn in DejaVu Sans instead.
    /// </summary>
    public class BitmapFont
    {
        public BitmapFont(string textureFile, string fontFile, string contentManagerName)
        {
        }
    }

    /// <summary>
    /// Words drawn at its place, in a font Scale world units in size.
    /// </summary>
    public class Text : PositionedObject
    {
        public string DisplayText;
        public float Scale = 1;
        public float Spacing = 1;
        public BitmapFont Font;
        public HorizontalAlignment HorizontalAlignment;
        internal Color Color = Color.White;

        public void SetColor(float red, float green, float blue)
        {
            Color = new Color(red, green, blue);
        }
    }

    public static class TextManager
    {
        internal static readonly List<Text> Texts = new List<Text>();

        public static Text AddText(string displayText)
        {
            Text text = new Text();
            text.DisplayText = displayText;
            Texts.Add(text);
            return text;
        }

        public static void RemoveText(Text text)
        {
            Texts.Remove(text);
        }
    }
}
