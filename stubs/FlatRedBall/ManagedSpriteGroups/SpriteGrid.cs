// Stand-in for the FlatRedBall engine, written from this game's calls; not the engine itself.
using System.Collections.Generic;

namespace FlatRedBall.ManagedSpriteGroups
{
    /// <summary>
    /// Puts a copy of the blueprint at each grid point within its bounds, GridSpacing apart,
    /// lined up on the blueprint's place.
    /// </summary>
    public class SpriteGrid
    {
        public enum Plane
        {
            XY
        }

        public float GridSpacing;
        public float XLeftBound;
        public float XRightBound;
        public float YTopBound;
        public float YBottomBound;
        readonly Sprite mBlueprint;
        readonly List<Sprite> mSprites = new List<Sprite>();

        public SpriteGrid(Camera camera, Plane plane, Sprite blueprint)
        {
            mBlueprint = blueprint;
        }

        public void PopulateGrid()
        {
            Destroy();
            FillToBounds();
        }

        /// <summary>
        /// Adds a copy in every cell within the bounds that has none.
        /// </summary>
        public void FillToBounds()
        {
            for (float x = First(XLeftBound, mBlueprint.X); x <= XRightBound; x += GridSpacing)
            {
                for (float y = First(YBottomBound, mBlueprint.Y); y <= YTopBound; y += GridSpacing)
                {
                    if (!mSprites.Exists(sprite => sprite.X == x && sprite.Y == y))
                    {
                        Sprite sprite = mBlueprint.Clone();
                        sprite.X = x;
                        sprite.Y = y;
                        SpriteManager.AddPositionedObject(sprite);
                        mSprites.Add(sprite);
                    }
                }
            }
        }

        float First(float bound, float start)
        {
            return start + (float)System.Math.Ceiling((bound - start) / GridSpacing) * GridSpacing;
        }

        public void Destroy()
        {
            foreach (Sprite sprite in mSprites)
            {
                SpriteManager.RemoveSprite(sprite);
            }
            mSprites.Clear();
        }
    }
}
