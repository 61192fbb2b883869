/*
 * Defines a level exit entity made of a collision ShapeCollection and one sprite, both cloned from
 * a shape file and a scene file. LoadStaticContent loads those files once per type into static
 * fields. The constructor sets the shared content-manager name, loads the static content and
 * clones it for this instance. Unless told otherwise, AddToManagers then registers the entity and
 * attaches the clones to it at their authored offsets. Activity and Destroy call empty Custom
 * hooks after the framework work, and UnloadStaticContent, registered with a non-global content
 * manager, clears the static files so a later load starts over.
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

namespace LD23.Entities
{
	public class exit : PositionedObject, FlatRedBall.Graphics.IDestroyable
	{
        /// <summary>
        /// Shared by every instance and by the static loader; each constructor overwrites it, so
        /// the most recently created exit decides which manager Destroy and UnloadStaticContent
        /// compare against.
        /// </summary>
        static string contentManagerName;
        public static string ContentManagerName
        {
            get
            {
                return contentManagerName;
            }
            set
            {
                contentManagerName = value;
            }
        }

        /// <summary>
        /// Read-only access to this instance's clone of ShapeFile; Level.checkExit tests the player
        /// against it.
        /// </summary>
        public FlatRedBall.Math.Geometry.ShapeCollection body
        {
            get
            {
                return mbody;
            }
        }

        /// <summary>
        /// Shortcut that always adds the new exit to the managers on the default (null) layer.
        /// </summary>
        public exit(string contentManagerName)
            : this(contentManagerName, true)
        {
		}
		
		/// <summary>
		/// Holds the layer last passed to AddToManagers; null stands for the default layer.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        public exit(string contentManagerName, bool addToManagers)
        {
            // Must come before InitializeEntity, which loads static content under this name.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }
		
		protected virtual void InitializeEntity(bool addToManagers)
		{
			// Loads the files only on the first call or after an unload; later calls only recheck
			// the global/non-global rule.
			LoadStaticContent(ContentManagerName);
			// Cloning gives each exit its own shapes, while the static ShapeFile stays shared and
			// unmoved.
			mbody = ShapeFile.Clone();
			// Clones the scene's sprite named exit1, so moving this instance never moves the
			// scene's copy.
			sprite = SceneFile.Sprites.FindByName("exit1").Clone();
            
			PostInitialize();
			// With false the entity exists but is neither registered nor attached until
			// AddToManagers is called.
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// Registers the entity for automatic updates before the bottom-up attach, and runs
		/// CustomInitialize last so its visibility change applies to shapes already in the
		/// managers.
		/// </summary>
		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
		
		
		public virtual void Activity()
		{
			CustomActivity();
		}
		
		/// <summary>
		/// The clones were added to the managers separately from the entity, so each is removed on
		/// its own; the body removal gets true only when ContentManagerName is not the global
		/// manager.
		/// </summary>
		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			if (body != null)
			{
				body.RemoveFromManagers (ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
			}
			
			if (sprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite (sprite);
			}

			CustomDestroy();
        }


		public virtual void PostInitialize()
		{

		}

        /// <summary>
        /// Zeroes the entity's position and rotation so that attaching with changeRelative true
        /// stores the file positions as relative offsets. A shape authored at (5,0) on an exit at
        /// (100,50) gets relative (5,0) and ends at (105,50) once the old values return, instead of
        /// relative (-95,-50).
        /// </summary>
        public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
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

			// Attaches only an unparented sprite, so a sprite that already has a parent keeps it.
			if (sprite.Parent == null)
			{
				sprite.AttachTo(this, true);
			}
			// Restoring after attaching carries every attached child with the entity to its real
			// placement.
			X = oldX;
			Y = oldY;
			Z = oldZ;
			
			RotationX = oldRotationX;
			RotationY = oldRotationY;
			RotationZ = oldRotationZ;
		}
		/// <summary>
		/// Brings positions of the entity and its children up to date before the SpriteManager
		/// stops updating them every frame; only the entity and the sprite are converted.
		/// </summary>
		public virtual void ConvertToManuallyUpdated()
		{
			
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(sprite);
		}
		/// <summary>
		/// Works per type, not per instance: the files load into static fields once and every clone
		/// shares them.
		/// </summary>
		public static void LoadStaticContent(string contentManagerName)
		{
            ContentManagerName = contentManagerName;

            // Once loaded globally, a later non-global load throws, while repeated global loads or
            // a non-global load followed by a global one pass.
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
                // Set before loading so this block runs once until UnloadStaticContent resets it.
                IsStaticContentLoaded = true;
                lock (mLockObject)
                {
                    #region Register the ContentManager's unload method
                    // Only a non-global manager gets the unload callback, and mHasRegisteredUnload
                    // keeps it to one registration per load cycle.
                    if (mHasRegisteredUnload == false && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("exitStaticUnload", UnloadStaticContent);

                        mHasRegisteredUnload = true;
                    }
                    #endregion
                }
                // Becomes true if either file was not yet cached in the manager before this call.
                bool contentLoaded = false;

                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/exit/shapefile.shcx", ContentManagerName))
                {
                    contentLoaded = true;
                }
                ShapeFile = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/exit/shapefile.shcx", ContentManagerName);
                if(!FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/entities/exit/scenefile.scnx", ContentManagerName))
                {
                    contentLoaded = true;
                }
                SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/exit/scenefile.scnx", ContentManagerName);
				// Registers here only if the first block did not already register under this
				// manager.
				if (contentLoaded && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
				{
                    lock (mLockObject)
                    {
                        #region Register the ContentManager's unload method
                        if (mHasRegisteredUnload == false && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("exitStaticUnload", UnloadStaticContent);

                            mHasRegisteredUnload = true;
                        }
                        #endregion
                    }
				}
                CustomLoadStaticContent(contentManagerName);
			}
		}

        /// <summary>
        /// Called by the content manager when it unloads; resetting both flags lets the next
        /// LoadStaticContent reload and register again. Instance clones already made are not
        /// touched.
        /// </summary>
        public static void UnloadStaticContent()
        {
            IsStaticContentLoaded = false;
            mHasRegisteredUnload = false;
			#region Destroy the ContentManager content
			if (ShapeFile != null)
			{
				ShapeFile.RemoveFromManagers(ContentManagerName != "Global");
				ShapeFile = null;
			}
			if (SceneFile != null)
			{
				SceneFile.RemoveFromManagers(ContentManagerName != "Global");
				SceneFile = null;
			}
			#endregion
        }

        /// <summary>
        /// Returns a static content field by its name; any other name gives null.
        /// </summary>
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case "ShapeFile":
                    return ShapeFile;
                case "SceneFile":
                    return SceneFile;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Same name lookup as GetStaticMember, reachable from instance code.
        /// </summary>
        private object GetMember(string memberName)
        {
            switch(memberName)
            {
                case "ShapeFile":
                    return ShapeFile;
                case "SceneFile":
                    return SceneFile;
                default:
                    return null;
            }
        }

		/// <summary>
		/// Per-instance shapes cloned from ShapeFile; null until InitializeEntity runs.
		/// </summary>
		private FlatRedBall.Math.Geometry.ShapeCollection mbody;

		/// <summary>
		/// Set by any global load and never cleared, not even by UnloadStaticContent.
		/// </summary>
		static bool HasBeenLoadedWithGlobalContentManager = false;
        static object mLockObject = new object();
		static bool mHasRegisteredUnload = false;
        static bool IsStaticContentLoaded = false;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeFile;
        private static FlatRedBall.Scene SceneFile;
        /// <summary>
        /// This instance's clone of the exit1 sprite.
        /// </summary>
        private FlatRedBall.Sprite sprite;

        /// <summary>
        /// Sets X and Y only; Z and rotation keep their values.
        /// </summary>
        public void MyInitialize(float x, float y)
        {
            X = x;
            Y = y;
        }   

        private void CustomInitialize()
        {
            // Globals.collisionOff starts as true, so the collision shapes are hidden unless that
            // flag is changed before the exit is added.
            if (Globals.collisionOff)
            {
                body.Visible = false;
            }
        }

        private void CustomActivity()
        {

        }

        private void CustomDestroy()
        {

        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }
	}
}
