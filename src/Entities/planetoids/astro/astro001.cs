/*
 * Gives one still asteroid its shapes and picture, loading them the same way as Sun. A scene and
 * two shape collections are read once into statics, and each instance clones its body,
 * over-rectangle and "astro0011" sprite from them. AddToManagersBottomUp attaches those clones at
 * their file offsets, and Destroy removes them. The load flags are this class's own, but the
 * content manager name lives on planetoid and is shared with the other planetoid types.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;

namespace LD23.Entities.planetoids.astro
{
    /// <summary>
    /// An asteroid that stays where it is placed.
    /// </summary>
    public class astro001 : planetoid, FlatRedBall.Graphics.IDestroyable
    {
        /// <summary>
        /// These statics are separate from Sun's even though the field names match, so each type
        /// loads and unloads its own files.
        /// </summary>
        private static FlatRedBall.Scene SceneFile;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeFile2;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeOver;
        private FlatRedBall.Sprite sprite;

        /// <summary>
        /// Only X and Y are set; Z and the rotations keep their current values.
        /// </summary>
        public void MyInitialize(float x, float y)
        {
            base.X = x;
            base.Y = y;
        }

        private void CustomInitialize()
        {
            // With Globals.collisionOff set, the outlines of both shapes are hidden; they stay in
            // the managers.
            if (Globals.collisionOff)
            {
                body.Visible = false;
                overRec.Visible = false;
            }
        }

        /// <summary>
        /// Every write here also changes the name that Sun and other planetoid types read, and the
        /// reverse is true as well.
        /// </summary>
        public static string ContentManagerName
        {
            get { return Entities.planetoids.planetoid.ContentManagerName; }
            set { Entities.planetoids.planetoid.ContentManagerName = value; }
        }

        public astro001(string contentManagerName) :
                this(contentManagerName, true)
        {
        }

        public astro001(string contentManagerName, bool addToManagers) :
                base(contentManagerName, addToManagers)
        {
            ContentManagerName = contentManagerName;
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            // Loading must come first, because the clones below read the static fields it fills.
            LoadStaticContent(ContentManagerName);
            mbody = ShapeFile2.Clone();
            moverRec = ShapeOver.Clone();

            // The scene must hold a sprite named "astro0011"; the clone is this asteroid's own
            // sprite.
            sprite = SceneFile.Sprites.FindByName("astro0011").Clone();

            base.InitializeEntity(addToManagers);
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // The layer is recorded before the base call, and CustomInitialize comes after it, so
            // the hidden outlines belong to clones already set up.
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
            CustomInitialize();
        }

        public override void Destroy()
        {
            base.Destroy();
            if (this.body != null)
            {
                // The argument is false only when the shared name is "Global".
                body.RemoveFromManagers(ContentManagerName != "Global");
            }
            if (this.sprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(this.sprite);
            }
            if (overRec != null)
            {
                overRec.RemoveFromManagers(ContentManagerName != "Global");
            }
        }

        /// <summary>
        /// With position and rotation zeroed, AttachAllDetachedTo(this, true) stores each shape's
        /// file position as its offset. For example, an over-rectangle at (0, 4) on an asteroid at
        /// (30, 12) ends at (30, 16) once the stored values return.
        /// </summary>
        public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);

            float storeRotationX = this.RotationX;
            float storeRotationY = this.RotationY;
            float storeRotationZ = this.RotationZ;

            float storePositionX = this.X;
            float storePositionY = this.Y;
            float storePositionZ = this.Z;

            this.X = 0;
            this.Y = 0;
            this.Z = 0;

            this.RotationX = 0;
            this.RotationY = 0;
            this.RotationZ = 0;
            mbody.AddToManagers(layerToAddTo);
            mbody.AttachAllDetachedTo(this, true);

            SpriteManager.AddToLayer(sprite, layerToAddTo);

            // A sprite that already has a parent keeps it; only an unparented one is attached
            // here.
            if (this.sprite.Parent == null)
            {
                this.sprite.AttachTo(this, true);
            }

            moverRec.AddToManagers(layerToAddTo);
            moverRec.AttachAllDetachedTo(this, true);

            this.X = storePositionX;
            this.Y = storePositionY;
            this.Z = storePositionZ;

            this.RotationX = storeRotationX;
            this.RotationY = storeRotationY;
            this.RotationZ = storeRotationZ;
        }

        /// <summary>
        /// A call with Global marks the type for good, and any later non-global call throws. The
        /// files are read only on the first call after a start or an unload. "astro001StaticUnload"
        /// is registered under the lock, once per load, and never for Global.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                HasBeenLoadedWithGlobalContentManager = true;
            }
            else if (HasBeenLoadedWithGlobalContentManager)
            {
                throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
            }
            if (!IsStaticContentLoaded)
            {
                IsStaticContentLoaded = true;
                lock (mLockObject)
                {
                    if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("astro001StaticUnload", UnloadStaticContent);
                        mHasRegisteredUnload = true;
                    }
                }
                SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/planetoids/astro/astro001/scenefile.scnx", ContentManagerName);
                ShapeFile2 = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/astro/astro001/shapefile2.shcx", ContentManagerName);
                ShapeOver = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/astro/astro001/shapeover.shcx", ContentManagerName);
            }
        }

        /// <summary>
        /// Resetting both flags makes the next load read the files and register again. Each static
        /// is removed from the managers before it is set to null.
        /// </summary>
        public static void UnloadStaticContent()
        {
            IsStaticContentLoaded = false;
            mHasRegisteredUnload = false;
            if (SceneFile != null)
            {
                SceneFile.RemoveFromManagers(ContentManagerName != "Global");
                SceneFile = null;
            }
            if (ShapeFile2 != null)
            {
                ShapeFile2.RemoveFromManagers(ContentManagerName != "Global");
                ShapeFile2 = null;
            }
            if (ShapeOver != null)
            {
                ShapeOver.RemoveFromManagers(ContentManagerName != "Global");
                ShapeOver = null;
            }
        }
        private static bool HasBeenLoadedWithGlobalContentManager = false;
        private static object mLockObject = new object();
        private static bool mHasRegisteredUnload = false;
        private static bool IsStaticContentLoaded = false;
    }
}
