// Stand-in for the FlatRedBall engine, written from this game's calls; not the engine itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FlatRedBall.Content;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Math.Geometry;
using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall
{
    /// <summary>
    /// Start-up, the frame step, content loading and the plainest drawing of the world.
    /// </summary>
    public static class FlatRedBallServices
    {
        public const string GlobalContentManager = "Global";
        const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        static readonly Dictionary<string, ContentManager> mContentManagers = new Dictionary<string, ContentManager>();
        static GraphicsDevice mGraphicsDevice;
        static SpriteBatch mSpriteBatch;
        static Texture2D mPixel;
        static FontSystem mFontSystem;

        public static void InitializeFlatRedBall(Game game, GraphicsDeviceManager graphics)
        {
            mGraphicsDevice = graphics.GraphicsDevice;
            mSpriteBatch = new SpriteBatch(mGraphicsDevice);
            mPixel = new Texture2D(mGraphicsDevice, 1, 1);
            mPixel.SetData(new[] { Color.White });
            mFontSystem = new FontSystem();
            mFontSystem.AddFont(File.ReadAllBytes(FontFile));
        }

        public static void Update(GameTime gameTime)
        {
            InputManager.Update();
            SpriteManager.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        public static ContentManager GetContentManagerByName(string name)
        {
            ContentManager contentManager;
            if (!mContentManagers.TryGetValue(name, out contentManager))
            {
                contentManager = new ContentManager();
                mContentManagers[name] = contentManager;
            }
            return contentManager;
        }

        public static bool IsLoaded<T>(string path, string contentManagerName)
        {
            return GetContentManagerByName(contentManagerName).Assets.ContainsKey(ContentKey<T>(path));
        }

        public static T Load<T>(string path)
        {
            return Load<T>(path, GlobalContentManager);
        }

        /// <summary>
        /// Reads a .scnx, .shcx or .png once per content manager. Without a graphics device
        /// textures are not loaded and stay null.
        /// </summary>
        public static T Load<T>(string path, string contentManagerName)
        {
            Dictionary<string, object> assets = GetContentManagerByName(contentManagerName).Assets;
            string key = ContentKey<T>(path);
            object asset;
            if (!assets.TryGetValue(key, out asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, key);
                if (typeof(T) == typeof(Texture2D))
                {
                    asset = mGraphicsDevice == null ? null : Texture2D.FromFile(mGraphicsDevice, file);
                }
                else if (typeof(T) == typeof(Scene))
                {
                    asset = ReadScene(file, Path.GetDirectoryName(key), contentManagerName);
                }
                else
                {
                    asset = ReadShapes(file);
                }
                assets[key] = asset;
            }
            return (T)asset;
        }

        /// <summary>
        /// Content is shipped in lower case: paths are read against the program's folder, with
        /// '\' as '/', whatever their case.
        /// </summary>
        static string ContentKey<T>(string path)
        {
            string key = path.Replace('\\', '/').ToLowerInvariant();
            return typeof(T) == typeof(Texture2D) && !Path.HasExtension(key) ? key + ".png" : key;
        }

        /// <summary>
        /// Only the name, position, scale and texture of each sprite are read. Rotation, colour and
        /// the other saved sprite properties keep their defaults, unlike FlatRedBall's scene
        /// loading, which applies them.
        /// </summary>
        static Scene ReadScene(string file, string folder, string contentManagerName)
        {
            Scene scene = new Scene();
            foreach (XElement save in XDocument.Load(file).Descendants("SpriteSave"))
            {
                Sprite sprite = new Sprite();
                sprite.Name = (string)save.Element("Name");
                sprite.X = Value(save, "X");
                sprite.Y = Value(save, "Y");
                sprite.Z = Value(save, "Z");
                sprite.ScaleX = Value(save, "ScaleX");
                sprite.ScaleY = Value(save, "ScaleY");
                sprite.Texture = Load<Texture2D>(folder + "/" + (string)save.Element("Texture"), contentManagerName);
                scene.Sprites.Add(sprite);
            }
            return scene;
        }

        /// <summary>
        /// Only rectangles and circles are read. FlatRedBall shape files can also hold polygons,
        /// lines and other shapes, which this stub drops.
        /// </summary>
        static ShapeCollection ReadShapes(string file)
        {
            XDocument document = XDocument.Load(file);
            ShapeCollection shapes = new ShapeCollection();
            foreach (XElement save in document.Descendants("AxisAlignedRectangleSave"))
            {
                AxisAlignedRectangle rectangle = new AxisAlignedRectangle();
                rectangle.ScaleX = Value(save, "ScaleX");
                rectangle.ScaleY = Value(save, "ScaleY");
                shapes.Shapes.Add(Place(rectangle, save));
            }
            foreach (XElement save in document.Descendants("CircleSave"))
            {
                Circle circle = new Circle();
                circle.Radius = Value(save, "Radius");
                shapes.Shapes.Add(Place(circle, save));
            }
            return shapes;
        }

        static Shape Place(Shape shape, XElement save)
        {
            shape.X = Value(save, "X");
            shape.Y = Value(save, "Y");
            shape.Z = Value(save, "Z");
            return shape;
        }

        static float Value(XElement save, string name)
        {
            XElement element = save.Element(name);
            return element == null ? 0 : float.Parse(element.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Attached objects are first brought up to date with what the screens moved since the
        /// frame step. Then a black background, the visible sprites far to near, the visible
        /// shapes' outlines and the texts, all seen through the camera in perspective.
        /// </summary>
        public static void Draw()
        {
            foreach (PositionedObject positionedObject in SpriteManager.Managed)
            {
                positionedObject.UpdateDependencies();
            }
            SpriteManager.Camera.UpdateDependencies();
            mGraphicsDevice.Clear(Color.Black);
            mSpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp);
            float scale;
            Vector2 position;
            foreach (Sprite sprite in SpriteManager.Managed.OfType<Sprite>().OrderBy(sprite => sprite.Z))
            {
                if (sprite.Visible && sprite.Texture != null && ToScreen(sprite, out position, out scale))
                {
                    Texture2D texture = sprite.Texture;
                    mSpriteBatch.Draw(texture, position, null, Color.White, -sprite.RotationZ,
                        new Vector2(texture.Width / 2f, texture.Height / 2f),
                        new Vector2(2 * sprite.ScaleX * scale / texture.Width, 2 * sprite.ScaleY * scale / texture.Height),
                        SpriteEffects.None, 0);
                }
            }
            foreach (Shape shape in SpriteManager.Managed.OfType<Shape>())
            {
                if (shape.Visible && ToScreen(shape, out position, out scale))
                {
                    DrawOutline(shape, position, scale);
                }
            }
            foreach (Text text in TextManager.Texts)
            {
                DrawText(text);
            }
            mSpriteBatch.End();
        }

        /// <summary>
        /// Where a point at the object's place falls on the screen, and how many pixels a world
        /// unit takes there; false when it is not in front of the camera.
        /// </summary>
        static bool ToScreen(PositionedObject positionedObject, out Vector2 position, out float scale)
        {
            Camera camera = SpriteManager.Camera;
            Viewport viewport = mGraphicsDevice.Viewport;
            float distance = camera.Z - positionedObject.Z;
            scale = viewport.Height / (2 * distance * (float)System.Math.Tan(Camera.FieldOfView / 2));
            position = new Vector2(viewport.Width / 2f + (positionedObject.X - camera.X) * scale,
                viewport.Height / 2f - (positionedObject.Y - camera.Y) * scale);
            return distance > 0;
        }

        static void DrawOutline(Shape shape, Vector2 centre, float scale)
        {
            Circle circle = shape as Circle;
            if (circle != null)
            {
                const int segments = 24;
                for (int i = 0; i < segments; i++)
                {
                    DrawLine(centre + Around(circle.Radius * scale, i * MathHelper.TwoPi / segments),
                        centre + Around(circle.Radius * scale, (i + 1) * MathHelper.TwoPi / segments));
                }
                return;
            }
            AxisAlignedRectangle rectangle = (AxisAlignedRectangle)shape;
            Vector2 half = new Vector2(rectangle.ScaleX, rectangle.ScaleY) * scale;
            Vector2 upperLeft = centre - half;
            Vector2 lowerRight = centre + half;
            Vector2 upperRight = new Vector2(lowerRight.X, upperLeft.Y);
            Vector2 lowerLeft = new Vector2(upperLeft.X, lowerRight.Y);
            DrawLine(upperLeft, upperRight);
            DrawLine(upperRight, lowerRight);
            DrawLine(lowerRight, lowerLeft);
            DrawLine(lowerLeft, upperLeft);
        }

        static Vector2 Around(float radius, float angle)
        {
            return new Vector2(radius * (float)System.Math.Cos(angle), radius * (float)System.Math.Sin(angle));
        }

        static void DrawLine(Vector2 from, Vector2 to)
        {
            Vector2 along = to - from;
            mSpriteBatch.Draw(mPixel, from, null, Color.White, (float)System.Math.Atan2(along.Y, along.X),
                Vector2.Zero, new Vector2(along.Length(), 1), SpriteEffects.None, 0);
        }

        /// <summary>
        /// A font Scale world units in size, each line placed by the alignment, the block centred on Y.
        /// </summary>
        static void DrawText(Text text)
        {
            Vector2 position;
            float scale;
            if (!ToScreen(text, out position, out scale))
            {
                return;
            }
            SpriteFontBase font = mFontSystem.GetFont(text.Scale * scale);
            string[] lines = text.DisplayText.Split('\n');
            float y = position.Y - lines.Length * font.LineHeight / 2f;
            foreach (string line in lines)
            {
                float width = font.MeasureString(line).X;
                float x = text.HorizontalAlignment == HorizontalAlignment.Left ? position.X
                    : text.HorizontalAlignment == HorizontalAlignment.Center ? position.X - width / 2
                    : position.X - width;
                font.DrawText(mSpriteBatch, line, new Vector2(x, y), text.Color);
                y += font.LineHeight;
            }
        }
    }
}

namespace FlatRedBall.Content
{
    /// <summary>
    /// The content loaded under one name, and the methods that unload it.
    /// </summary>
    public class ContentManager
    {
        internal readonly Dictionary<string, object> Assets = new Dictionary<string, object>();
        readonly Dictionary<string, Action> mUnloadMethods = new Dictionary<string, Action>();

        /// <summary>
        /// The methods are only stored here, and this stub has no way to unload a content manager,
        /// so they never run. FlatRedBall calls them when FlatRedBallServices.Unload is given that
        /// manager's name.
        /// </summary>
        public void AddUnloadMethod(string name, Action unloadMethod)
        {
            mUnloadMethods[name] = unloadMethod;
        }
    }
}
