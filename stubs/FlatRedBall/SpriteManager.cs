// Stand-in for the FlatRedBall engine, written from this game's calls; not the engine itself.
using System.Collections.Generic;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall
{
    /// <summary>
    /// Holds every managed object (entities, sprites, shapes); the frame step moves them and then
    /// brings the attached ones up to date.
    /// </summary>
    public static class SpriteManager
    {
        internal static readonly List<PositionedObject> Managed = new List<PositionedObject>();

        public static Camera Camera { get; } = new Camera();

        public static void AddPositionedObject(PositionedObject positionedObject)
        {
            if (!Managed.Contains(positionedObject))
            {
                Managed.Add(positionedObject);
            }
        }

        public static void RemovePositionedObject(PositionedObject positionedObject)
        {
            Managed.Remove(positionedObject);
        }

        public static Sprite AddSprite(string texture)
        {
            Sprite sprite = new Sprite();
            sprite.Texture = FlatRedBallServices.Load<Texture2D>(texture);
            AddPositionedObject(sprite);
            return sprite;
        }

        /// <summary>
        /// A null layer is the world, the only layer there is here.
        /// </summary>
        public static void AddToLayer(Sprite sprite, Layer layer)
        {
            AddPositionedObject(sprite);
        }

        public static void RemoveSprite(Sprite sprite)
        {
            RemovePositionedObject(sprite);
        }

        public static void ConvertToManuallyUpdated(PositionedObject positionedObject)
        {
            positionedObject.ManuallyUpdated = true;
        }

        internal static void Update(float seconds)
        {
            foreach (PositionedObject positionedObject in Managed)
            {
                if (!positionedObject.ManuallyUpdated)
                {
                    positionedObject.TimedActivity(seconds);
                }
            }
            foreach (PositionedObject positionedObject in Managed)
            {
                positionedObject.UpdateDependencies();
            }
            Camera.UpdateDependencies();
        }
    }
}
