// Stand-in for the FlatRedBall engine, written from this game's calls; not the engine itself.
using System.Collections.Generic;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    /// <summary>
    /// A collision shape; its outline is drawn while Visible.
    /// </summary>
    public abstract class Shape : PositionedObject
    {
        public bool Visible = true;

        internal Shape Clone()
        {
            return CloneUnattached<Shape>();
        }
    }

    public class Circle : Shape
    {
        public float Radius;
    }

    /// <summary>
    /// ScaleX and ScaleY are half its width and height.
    /// </summary>
    public class AxisAlignedRectangle : Shape
    {
        public float ScaleX;
        public float ScaleY;
    }

    /// <summary>
    /// The shapes of a .shcx file, or of an entity's body.
    /// </summary>
    public class ShapeCollection
    {
        internal readonly List<Shape> Shapes = new List<Shape>();

        public bool Visible
        {
            set
            {
                foreach (Shape shape in Shapes)
                {
                    shape.Visible = value;
                }
            }
        }

        public ShapeCollection Clone()
        {
            ShapeCollection copy = new ShapeCollection();
            foreach (Shape shape in Shapes)
            {
                copy.Shapes.Add(shape.Clone());
            }
            return copy;
        }

        /// <summary>
        /// The layer argument is ignored in this stub, and every shape goes into the single managed
        /// list; FlatRedBall's AddToManagers(Layer) puts the shapes on the layer it is given.
        /// </summary>
        public void AddToManagers(Layer layer)
        {
            foreach (Shape shape in Shapes)
            {
                SpriteManager.AddPositionedObject(shape);
            }
        }

        public void RemoveFromManagers(bool clearThis)
        {
            foreach (Shape shape in Shapes)
            {
                SpriteManager.RemovePositionedObject(shape);
            }
            if (clearThis)
            {
                Shapes.Clear();
            }
        }

        public void AttachAllDetachedTo(PositionedObject parent, bool changeRelative)
        {
            foreach (Shape shape in Shapes)
            {
                if (shape.Parent == null)
                {
                    shape.AttachTo(parent, changeRelative);
                }
            }
        }

        public bool CollideAgainst(ShapeCollection other)
        {
            Vector2 push;
            foreach (Shape shape in Shapes)
            {
                foreach (Shape otherShape in other.Shapes)
                {
                    if (Overlap(shape, otherShape, out push))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Pushes each overlapping pair apart the shortest way, shared by the masses: masses 0 and
        /// 1 move only this collection. A shape moves its top parent, whose attached objects are
        /// brought up to date at once.
        /// </summary>
        public bool CollideAgainstMove(ShapeCollection other, float thisMass, float otherMass)
        {
            bool collided = false;
            Vector2 push;
            foreach (Shape shape in Shapes)
            {
                foreach (Shape otherShape in other.Shapes)
                {
                    if (Overlap(shape, otherShape, out push))
                    {
                        collided = true;
                        if (otherMass > 0)
                        {
                            Move(shape, push * (otherMass / (thisMass + otherMass)));
                        }
                        if (thisMass > 0)
                        {
                            Move(otherShape, push * (-thisMass / (thisMass + otherMass)));
                        }
                    }
                }
            }
            return collided;
        }

        static void Move(Shape shape, Vector2 offset)
        {
            PositionedObject top = shape;
            while (top.Parent != null)
            {
                top = top.Parent;
            }
            top.X += offset.X;
            top.Y += offset.Y;
            top.ForceUpdateDependenciesDeep();
        }

        /// <summary>
        /// Whether the two overlap, and the shortest move that takes the first out of the second.
        /// </summary>
        static bool Overlap(Shape shape, Shape other, out Vector2 push)
        {
            // Only circles and axis-aligned rectangles are handled in this stub; FlatRedBall's
            // ShapeCollection also collides polygons, lines and its other shape kinds.
            Circle circle = shape as Circle;
            Circle otherCircle = other as Circle;
            if (circle != null && otherCircle != null)
            {
                Vector2 apart = new Vector2(circle.X - other.X, circle.Y - other.Y);
                float distance = apart.Length();
                float depth = circle.Radius + otherCircle.Radius - distance;
                push = distance > 0 ? apart * (depth / distance) : new Vector2(0, depth);
                return depth > 0;
            }
            if (circle != null)
            {
                return CircleOutOfRectangle(circle, (AxisAlignedRectangle)other, out push);
            }
            if (otherCircle != null)
            {
                bool overlap = CircleOutOfRectangle(otherCircle, (AxisAlignedRectangle)shape, out push);
                push = -push;
                return overlap;
            }
            AxisAlignedRectangle rectangle = (AxisAlignedRectangle)shape;
            AxisAlignedRectangle otherRectangle = (AxisAlignedRectangle)other;
            float dx = shape.X - other.X;
            float dy = shape.Y - other.Y;
            float depthX = rectangle.ScaleX + otherRectangle.ScaleX - System.Math.Abs(dx);
            float depthY = rectangle.ScaleY + otherRectangle.ScaleY - System.Math.Abs(dy);
            push = depthX < depthY
                ? new Vector2(dx < 0 ? -depthX : depthX, 0)
                : new Vector2(0, dy < 0 ? -depthY : depthY);
            return depthX > 0 && depthY > 0;
        }

        static bool CircleOutOfRectangle(Circle circle, AxisAlignedRectangle rectangle, out Vector2 push)
        {
            float dx = circle.X - rectangle.X;
            float dy = circle.Y - rectangle.Y;
            Vector2 outside = new Vector2(
                dx - MathHelper.Clamp(dx, -rectangle.ScaleX, rectangle.ScaleX),
                dy - MathHelper.Clamp(dy, -rectangle.ScaleY, rectangle.ScaleY));
            float distance = outside.Length();
            if (distance > 0)
            {
                push = outside * ((circle.Radius - distance) / distance);
                return distance < circle.Radius;
            }
            // The centre is inside: out through the nearest side.
            float right = rectangle.ScaleX - dx;
            float left = rectangle.ScaleX + dx;
            float top = rectangle.ScaleY - dy;
            float bottom = rectangle.ScaleY + dy;
            float nearest = System.Math.Min(System.Math.Min(right, left), System.Math.Min(top, bottom));
            if (nearest == top)
            {
                push = new Vector2(0, top + circle.Radius);
            }
            else if (nearest == bottom)
            {
                push = new Vector2(0, -bottom - circle.Radius);
            }
            else if (nearest == right)
            {
                push = new Vector2(right + circle.Radius, 0);
            }
            else
            {
                push = new Vector2(-left - circle.Radius, 0);
            }
            return true;
        }
    }
}
