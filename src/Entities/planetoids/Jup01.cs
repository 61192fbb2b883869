/*
 * Defines a planetoid that spins in place, built on planetoid and adding its own static scene and
 * two shape files. InitializeEntity is overridden to load this type's static content and clone a
 * body shape collection, a second shape collection and the jup011 sprite before handing on to the
 * base. AddToManagersBottomUp attaches these clones at their authored offsets after the base has
 * done its own attaching, and Destroy removes them after the base cleanup. Static content loads
 * once per type and is cleared through the content manager's unload callback.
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

namespace LD23.Entities.planetoids
{
	public class Jup01 : planetoid, FlatRedBall.Graphics.IDestroyable
	{
        /// <summary>
        /// Has no storage of its own: it reads and writes planetoid's shared name, so setting it
        /// here also changes it for planetoid and for every subclass that forwards the same way.
        /// </summary>
        public static string ContentManagerName
        {
            get { return planetoid.ContentManagerName; }
            set { planetoid.ContentManagerName = value; }
        }

        public Jup01(string contentManagerName)
            : this(contentManagerName, true)
        {
		}

        /// <summary>
        /// The base constructor runs first; this body then assigns the shared name again.
        /// </summary>
        public Jup01(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            ContentManagerName = contentManagerName;
		}

        /// <summary>
        /// Loads and clones first, then hands control to planetoid's InitializeEntity; mbody and
        /// moverRec are inherited fields, filled here from this type's files.
        /// </summary>
        protected override void InitializeEntity(bool addToManagers)
        {
			// Resolves to this class's own static LoadStaticContent, so the Jup01 files are the
			// ones loaded.
			LoadStaticContent(ContentManagerName);
			mbody = ShapeFile2.Clone();
			moverRec = ShapeOver.Clone();
			sprite = SceneFile.Sprites.FindByName("jup011").Clone();
			base.InitializeEntity(addToManagers);
        }

        /// <summary>
        /// CustomInitialize runs after base.AddToManagers, so body and overRec are in place when it
        /// hides them.
        /// </summary>
        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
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
			// Runs after the base's per-frame work, as the note above requires.
			CustomActivity();
		}
		
		/// <summary>
		/// Base cleanup runs first, then this type's body, sprite and overRec are taken out of the
		/// managers, then the empty hook.
		/// </summary>
		public override void Destroy()
		{
			base.Destroy();
			if (body != null)
			{
				body.RemoveFromManagers (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			
			if (sprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite (sprite);
			}
			if (overRec != null)
			{
				overRec.RemoveFromManagers (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}

			CustomDestroy();
		}


        public override void PostInitialize()
        {
            base.PostInitialize();
        }

        /// <summary>
        /// Base attachments happen first, then the zero-attach-restore pattern is repeated for
        /// Jup01's clones. With the entity at (200,0) and rotated 1 radian, a shape stored at
        /// (10,0) gets relative (10,0), so after restoring it sits 10 units out along the rotated
        /// axis.
        /// </summary>
        public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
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
			
			FlatRedBall.SpriteManager.AddToLayer(sprite, layerToAddTo);

			// Attached only when unparented, so a sprite that already has a parent keeps it.
			if (sprite.Parent == null)
			{
				sprite.AttachTo(this, true);
			}
			// moverRec's shapes attach in the same zeroed frame, so their file offsets become
			// their relative offsets too.
			moverRec.AddToManagers (layerToAddTo);
			moverRec.AttachAllDetachedTo (this, true);
			
			X = oldX;
			Y = oldY;
			Z = oldZ;
			
			RotationX = oldRotationX;
			RotationY = oldRotationY;
			RotationZ = oldRotationZ;
		}
		/// <summary>
		/// Runs the base conversion, then updates and converts again so this type's own sprite
		/// field is covered.
		/// </summary>
		public override void ConvertToManuallyUpdated()
		{
			base.ConvertToManuallyUpdated();
			
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(sprite);
		}
		public static void LoadStaticContent(string contentManagerName)
		{
            ContentManagerName = contentManagerName;

            // A global load after a non-global one passes, but any non-global load after a global
            // one throws.
            if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                HasBeenLoadedWithGlobalContentManager = true;
            }
            else if (HasBeenLoadedWithGlobalContentManager)
            {
                throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
            }
            // Guards the whole load and stays true until UnloadStaticContent resets it.
            if (!IsStaticContentLoaded)
            {
                IsStaticContentLoaded = true;
                lock (mLockObject)
                {
                    #region Register the ContentManager's unload method
                    if (mHasRegisteredUnload == false && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("Jup01StaticUnload", UnloadStaticContent);

                        mHasRegisteredUnload = true;
                    }
                    #endregion
                }
                // Becomes true if any of the three files was missing from the manager's cache
                // before loading.
                bool contentLoaded = false;

                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/entities/planetoids/jup01/scenefile.scnx", ContentManagerName))
                {
                    contentLoaded = true;
                }
                SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/planetoids/jup01/scenefile.scnx", ContentManagerName);
                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/jup01/shapefile2.shcx", ContentManagerName))
                {
                    contentLoaded = true;
                }
                ShapeFile2 = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/jup01/shapefile2.shcx", ContentManagerName);
                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/jup01/shapeover.shcx", ContentManagerName))
                {
                    contentLoaded = true;
                }
                ShapeOver = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/jup01/shapeover.shcx", ContentManagerName);
				// A second chance to register, taken only for fresh loads into a non-global
				// manager that has no callback yet.
				if (contentLoaded && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
				{
                    lock (mLockObject)
                    {
                        #region Register the ContentManager's unload method
                        if (mHasRegisteredUnload == false && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("Jup01StaticUnload", UnloadStaticContent);

                            mHasRegisteredUnload = true;
                        }
                        #endregion
                    }
				}
                CustomLoadStaticContent(contentManagerName);
			}
		}

        /// <summary>
        /// The content manager calls this on unload; clearing the flags makes the next load read
        /// all three files again and register again.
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
        /// Name lookup for the three static fields; unknown names return null.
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
        /// Same lookup as GetStaticMember, reachable from instance code.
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
		/// These statics belong to Jup01 itself, so its load state is kept apart from that of any
		/// other class.
		/// </summary>
		static bool HasBeenLoadedWithGlobalContentManager = false;
        static object mLockObject = new object();
		static bool mHasRegisteredUnload = false;
        static bool IsStaticContentLoaded = false;
        private static FlatRedBall.Scene SceneFile;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeFile2;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeOver;
        /// <summary>
        /// Jup01's own clone of the jup011 sprite.
        /// </summary>
        private FlatRedBall.Sprite sprite;

        /// <summary>
        /// Places the planetoid and starts it turning about Z at 0.3 radians per second, so one
        /// full turn takes about 2π / 0.3 ≈ 20.9 seconds.
        /// </summary>
        public void MyInitialize(float x, float y)
        {
            X = x;
            Y = y;

            RotationZVelocity = .3f;
        }   

        private void CustomInitialize()
        {
            // Hides both body and overRec when collision display is off, which is the starting
            // value of Globals.collisionOff.
            if (Globals.collisionOff)
            {
                body.Visible = false;
                overRec.Visible = false;
            }
        }

        private void CustomActivity()
        {

        }
        /// <summary>
        /// Every Jup01 returns true.
        /// </summary>
        public override bool isSolid()
        {
            return true;
        }
        private void CustomDestroy()
        {

        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }
	}
}
