// Stand-in for the FlatRedBall engine, written from this game's calls; not the engine itself.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall
{
    /// <summary>
    /// A place, a turn and their rates. An attached object takes its place from its parent: the
    /// parent's position plus the relative position turned by the parent's RotationZ.
    /// </summary>
    public class PositionedObject
    {
        public float X, Y, Z;
        public float RotationX, RotationY, RotationZ;
        public float XVelocity, YVelocity, ZVelocity;
        public float XAcceleration, YAcceleration;
        public float RotationZVelocity;
        public float RelativeX, RelativeY, RelativeZ;
        public float RelativeRotationZ, RelativeRotationZVelocity;

        public PositionedObject Parent { get; private set; }
        internal List<PositionedObject> Children = new List<PositionedObject>();
        internal bool ManuallyUpdated;

        /// <summary>
        /// changeRelative true keeps the object where it is and works out its relative values;
        /// false keeps the relative values it has.
        /// </summary>
        public void AttachTo(PositionedObject parent, bool changeRelative)
        {
            Detach();
            Parent = parent;
            parent.Children.Add(this);
            if (changeRelative)
            {
                float cos = (float)System.Math.Cos(parent.RotationZ);
                float sin = (float)System.Math.Sin(parent.RotationZ);
                float dx = X - parent.X;
                float dy = Y - parent.Y;
                RelativeX = dx * cos + dy * sin;
                RelativeY = dy * cos - dx * sin;
                RelativeZ = Z - parent.Z;
                RelativeRotationZ = RotationZ - parent.RotationZ;
            }
        }

        public void Detach()
        {
            if (Parent != null)
            {
                Parent.Children.Remove(this);
                Parent = null;
            }
        }

        public void ForceUpdateDependenciesDeep()
        {
            UpdateDependencies();
            foreach (PositionedObject child in Children)
            {
                child.ForceUpdateDependenciesDeep();
            }
        }

        /// <summary>
        /// The frame step: a free object moves by its velocities and accelerations, an attached
        /// one turns by its relative turn rate.
        /// </summary>
        internal void TimedActivity(float seconds)
        {
            if (Parent == null)
            {
                X += XVelocity * seconds + XAcceleration * seconds * seconds / 2;
                Y += YVelocity * seconds + YAcceleration * seconds * seconds / 2;
                Z += ZVelocity * seconds;
                XVelocity += XAcceleration * seconds;
                YVelocity += YAcceleration * seconds;
                RotationZ += RotationZVelocity * seconds;
            }
            else
            {
                RelativeRotationZ += RelativeRotationZVelocity * seconds;
            }
        }

        internal void UpdateDependencies()
        {
            if (Parent == null)
            {
                return;
            }
            Parent.UpdateDependencies();
            float cos = (float)System.Math.Cos(Parent.RotationZ);
            float sin = (float)System.Math.Sin(Parent.RotationZ);
            X = Parent.X + RelativeX * cos - RelativeY * sin;
            Y = Parent.Y + RelativeX * sin + RelativeY * cos;
            Z = Parent.Z + RelativeZ;
            RotationZ = Parent.RotationZ + RelativeRotationZ;
        }

        /// <summary>
        /// A copy in the same place, attached to nothing.
        /// </summary>
        protected T CloneUnattached<T>() where T : PositionedObject
        {
            T copy = (T)MemberwiseClone();
            copy.Parent = null;
            copy.Children = new List<PositionedObject>();
            return copy;
        }
    }

    /// <summary>
    /// A texture drawn 2*ScaleX by 2*ScaleY world units.
    /// </summary>
    public class Sprite : PositionedObject
    {
        public string Name;
        public Texture2D Texture;
        public float ScaleX = 1;
        public float ScaleY = 1;
        public bool Visible = true;

        public Sprite Clone()
        {
            return CloneUnattached<Sprite>();
        }
    }

    public class SpriteList : List<Sprite>
    {
        public Sprite FindByName(string name)
        {
            return Find(sprite => sprite.Name == name);
        }
    }

    /// <summary>
    /// Looks down -Z with a 45 degree vertical field of view, from Z 40 at the start.
    /// </summary>
    public class Camera : PositionedObject
    {
        public const float FieldOfView = MathHelper.PiOver4;

        public Camera()
        {
            Z = 40;
        }
    }

    /// <summary>
    /// The sprites of a .scnx file.
    /// </summary>
    public class Scene
    {
        public SpriteList Sprites = new SpriteList();

        public void RemoveFromManagers(bool clearThis)
        {
            foreach (Sprite sprite in Sprites)
            {
                SpriteManager.RemoveSprite(sprite);
            }
            if (clearThis)
            {
                Sprites.Clear();
            }
        }
    }
}
