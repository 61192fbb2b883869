/*
 * Defines a planetoid that orbits another one. MyInitialize creates a pivot attached to the center
 * planetoid, sets the pivot turning and hangs this object off it at a fixed offset, so the object
 * circles the center. Content handling follows the same steps as the other planetoid types: a
 * static scene and two shape files load once per type, InitializeEntity clones them per instance,
 * AddToManagersBottomUp attaches the clones at their authored offsets and Destroy removes them.
 * CustomDestroy also destroys the pivot, so MyInitialize has to run before Destroy.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Gui;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Color = Microsoft.Xna.Framework.Color;

namespace LD23.Entities.planetoids.astro
{
	public class astroRot001 : planetoid, FlatRedBall.Graphics.IDestroyable
	{
        /// <summary>
        /// Forwards to planetoid's shared name, so writing it here also changes it for planetoid
        /// and for its other forwarding subclasses.
        /// </summary>
        public static string ContentManagerName
        {
            get { return planetoid.ContentManagerName; }
            set { planetoid.ContentManagerName = value; }
        }

        public astroRot001(string contentManagerName)
            : this(contentManagerName, true)
        {
		}

        public astroRot001(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            // Runs after the base constructor and assigns the shared name again.
            ContentManagerName = contentManagerName;
		}

        /// <summary>
        /// Fills the inherited mbody and moverRec and this class's sprite from astroRot001's files
        /// before planetoid's own InitializeEntity continues.
        /// </summary>
        protected override void InitializeEntity(bool addToManagers)
        {
			LoadStaticContent(ContentManagerName);
			mbody = ShapeFile2.Clone();
			moverRec = ShapeOver.Clone();
            // Clones the scene sprite named astrorot0011, so each instance moves its own copy.
            sprite = SceneFile.Sprites.FindByName("astrorot0011").Clone();
			base.InitializeEntity(addToManagers);
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // Stores the layer before the base adds the entity; CustomInitialize runs only once
            // everything is attached.
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
            CustomInitialize();
		}


		
		public override void Activity()
		{
			// We do this first in case the CustomActivity calls
			// MoveToLayer.  If this happens before the base.Activity
			// then the entity may get destroyed before the
			// base.Activity gets called - that would be a weird situation
			// and would cause a crash.
			base.Activity();
			// Comes after base.Activity for the reason given in the note above.
			CustomActivity();
		}
		
		public override void Destroy()
		{
			// Base cleanup first; then body, overRec and the sprite are removed, and CustomDestroy
			// finally destroys the pivot.
			base.Destroy();
			if (body != null)
			{
				body.RemoveFromManagers (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			if (overRec != null)
			{
				overRec.RemoveFromManagers (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			
			if (sprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite (sprite);
			}

            CustomDestroy();
        }


        public override void PostInitialize()
        {
            base.PostInitialize();
        }

        public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // After the base has attached its children, this entity is moved to the origin with no
            // rotation so each clone's stored position becomes its relative offset. A shape stored
            // at (0,8) on an object at (40,30) keeps relative (0,8) and lands at (40,38) after the
            // restore.
            base.AddToManagersBottomUp(layerToAddTo);
			
			float oldRotationX = RotationX;
			float oldRotationY = RotationY;
			float oldRotationZ = RotationZ;
			
			float oldX = X;
			float oldY = Y;
			float oldZ = Z;
			
			X = 0;
			Y = 0;
			Z = 0;
			
			RotationX = 0;
			RotationY = 0;
			RotationZ = 0;

            mbody.AddToManagers(layerToAddTo);
            mbody.AttachAllDetachedTo(this, true);
			moverRec.AddToManagers (layerToAddTo);
			moverRec.AttachAllDetachedTo (this, true);
			
			FlatRedBall.SpriteManager.AddToLayer(sprite, layerToAddTo);

			// Attaches only a sprite that has no parent yet.
			if (sprite.Parent == null)
			{
				sprite.AttachTo(this, true);
			}
			// Restoring the saved values moves all attached clones with the entity.
			X = oldX;
			Y = oldY;
			Z = oldZ;
			
			RotationX = oldRotationX;
			RotationY = oldRotationY;
			RotationZ = oldRotationZ;
		}
		/// <summary>
		/// Base conversion first, then this class's own sprite is brought up to date and converted.
		/// </summary>
		public override void ConvertToManuallyUpdated()
		{
			base.ConvertToManuallyUpdated();
			
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(sprite);
		}
		/// <summary>
		/// Loads this type's three files into its own statics once per load cycle and applies the
		/// global/non-global rule on every call.
		/// </summary>
		public static void LoadStaticContent(string contentManagerName)
		{
            ContentManagerName = contentManagerName;

            // A non-global load after any global load throws; the reverse order passes.
            if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                HasBeenLoadedWithGlobalContentManager = true;
            }
            else if (HasBeenLoadedWithGlobalContentManager)
            {
                throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
            }
            // Set to true before loading, so only the first call or the first after an unload does
            // the work.
            if (!IsStaticContentLoaded)
            {
                IsStaticContentLoaded = true;
                lock (mLockObject)
                {
                    #region Register the ContentManager's unload method
                    // Registers the unload callback for a non-global manager at most once per load
                    // cycle.
                    if (mHasRegisteredUnload == false && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("astroRot001StaticUnload", UnloadStaticContent);

                        mHasRegisteredUnload = true;
                    }
                    #endregion
                }
                // True when at least one of the three files was not cached in the manager before
                // this call.
                bool contentLoaded = false;

                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/entities/planetoids/astro/astrorot001/scenefile.scnx", ContentManagerName))
                {
                    contentLoaded = true;
                }
                SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/planetoids/astro/astrorot001/scenefile.scnx", ContentManagerName);
                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/astro/astrorot001/shapefile2.shcx", ContentManagerName))
                {
                    contentLoaded = true;
                }
                ShapeFile2 = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/astro/astrorot001/shapefile2.shcx", ContentManagerName);
                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/astro/astrorot001/shapeover.shcx", ContentManagerName))
                {
                    contentLoaded = true;
                }
                ShapeOver = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/astro/astrorot001/shapeover.shcx", ContentManagerName);
				// Registers only if the first block did not, for fresh loads into a non-global
				// manager.
				if (contentLoaded && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
				{
                    lock (mLockObject)
                    {
                        #region Register the ContentManager's unload method
                        if (mHasRegisteredUnload == false && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("astroRot001StaticUnload", UnloadStaticContent);

                            mHasRegisteredUnload = true;
                        }
                        #endregion
                    }
				}
                CustomLoadStaticContent(contentManagerName);
			}
		}

        /// <summary>
        /// Unload callback: resets the flags so the next LoadStaticContent reloads and registers
        /// again, and drops the three static references.
        /// </summary>
        public static void UnloadStaticContent()
        {
            IsStaticContentLoaded = false;
            mHasRegisteredUnload = false;
			#region Destroy the ContentManager content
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
			#endregion
        }

        /// <summary>
        /// Returns one of the three static fields by name; anything else returns null.
        /// </summary>
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case "SceneFile":
                    return SceneFile;
                case "ShapeFile2":
                    return ShapeFile2;
                case "ShapeOver":
                    return ShapeOver;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Instance-side copy of the same name lookup.
        /// </summary>
        private object GetMember(string memberName)
        {
            switch(memberName)
            {
                case "SceneFile":
                    return SceneFile;
                case "ShapeFile2":
                    return ShapeFile2;
                case "ShapeOver":
                    return ShapeOver;
                default:
                    return null;
            }
        }

		/// <summary>
		/// Static state owned by astroRot001 itself, separate from Jup01's and the base's.
		/// </summary>
		static bool HasBeenLoadedWithGlobalContentManager = false;
        static object mLockObject = new object();
		static bool mHasRegisteredUnload = false;
        static bool IsStaticContentLoaded = false;
        private static FlatRedBall.Scene SceneFile;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeFile2;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeOver;
        private FlatRedBall.Sprite sprite;
        /// <summary>
        /// The turning parent this object hangs from; set only in MyInitialize.
        /// </summary>
        private pivot rotCenter;

        /// <summary>
        /// The pivot sits on the center and turns, and this object sits on the pivot at (x, y), so
        /// its distance to the center stays sqrt(x²+y²). For example, x=30 and y=40 give a radius
        /// of 50, with the angle starting at RotOff and growing by RotSpeed per second.
        /// </summary>
        public void MyInitialize(float x, float y, planetoid center, float RotOff, float RotSpeed)
        {
            // The pivot is created under the global manager, whatever this object's
            // ContentManagerName is.
            rotCenter = new pivot("Global");
            // With changeRelative false the pivot keeps its relative values and sits at the
            // center's origin.
            rotCenter.AttachTo(center, false);
            rotCenter.RelativeRotationZ = RotOff;
            rotCenter.RelativeRotationZVelocity = RotSpeed;
            // Attached without changeRelative, so the RelativeX and RelativeY set next are the
            // orbit offset.
            AttachTo(rotCenter, false);
            RelativeX = x;
            RelativeY = y;
            // Cancels the pivot's turn so the object keeps the center's orientation while
            // orbiting. With RotOff 0.5 and RotSpeed 1, after 2 seconds the pivot is at 2.5 and
            // this object at -2.5, netting 0.
            RelativeRotationZ = -RotOff;
            RelativeRotationZVelocity = -RotSpeed;
        }

        private void CustomInitialize()
        {
            // Hides body and overRec when collision display is off, which is how
            // Globals.collisionOff starts.
            if (Globals.collisionOff)
            {
                body.Visible = false;
                overRec.Visible = false;
            }
        }

        private void CustomActivity()
        {

        }

        private void CustomDestroy()
        {
            // rotCenter is assigned only in MyInitialize, so Destroy expects MyInitialize to have
            // been called.
            rotCenter.Destroy();
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }
	}
}
