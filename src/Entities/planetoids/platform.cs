/*
 * A planetoid built from the sprite named platform1 in its scene plus two shape collections. The
 * shared content is loaded once per type into statics and cloned for each instance.
 * InitializeEntity loads the statics and makes the clones, AddToManagersBottomUp puts the clones
 * on a layer and attaches them at their file offsets, and Destroy removes them. The content
 * manager name lives in planetoid.ContentManagerName, which MazeWorld01 shares. Only a non-global
 * manager gets UnloadStaticContent registered, and that method nulls the statics and resets the
 * load flags.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using Microsoft.Xna.Framework;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace LD23.Entities.planetoids
{
	public class platform : planetoid, FlatRedBall.Graphics.IDestroyable
	{
		// This is made static so that static lazy-loaded content can access it.
		public static new string ContentManagerName
		{
			// Both accessors go to planetoid's static, so the value is the name most recently set
			// by any type that forwards to it.
			get
			{
				return planetoid.ContentManagerName;
			}
			set
			{
				planetoid.ContentManagerName = value;
			}
		}
		
		/// <summary>
		/// These are the shared originals, only ever cloned from. They are null after
		/// UnloadStaticContent until the next load.
		/// </summary>
		static FlatRedBall.Scene SceneFile;
		static FlatRedBall.Math.Geometry.ShapeCollection ShapeFile2;
		static FlatRedBall.Math.Geometry.ShapeCollection ShapeOver;
		/// <summary>
		/// This instance's sprite clone, attached in AddToManagersBottomUp and removed from
		/// SpriteManager in Destroy.
		/// </summary>
		FlatRedBall.Sprite sprite;
		/// <summary>
		/// Moves the entity without touching Z or rotation. LevelLoader places the borders this
		/// way, for example at (0, 20) and (0, 280).
		/// </summary>
		public void MyInitialize(float x, float y)
		{
			X = x;
			Y = y;
		}
		
		private void CustomInitialize()
		{
			// Hides both shape collections when collision display is off globally. They remain
			// attached to the entity.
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
			
		}
		
		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}


		public platform (string contentManagerName) : 
			this(contentManagerName, addToManagers: true)
		{
		}
        
		public platform (string contentManagerName, bool addToManagers) : 
			base(contentManagerName, addToManagers)
		{
			// Sets the shared planetoid name once more after the base constructor has run.
			ContentManagerName = contentManagerName;
		}


		
		
		protected override void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            
            
			// Each platform gets its own clones so that attaching and moving them leaves the
			// statics intact. AddToManagersBottomUp reads all three, so they must exist before it
			// runs.
			mbody = ShapeFile2.Clone();
			moverRec = ShapeOver.Clone();
			// The loaded scene has to contain a sprite named platform1, or there is nothing to
			// clone.
			sprite = SceneFile.Sprites.FindByName("platform1").Clone();

			base.InitializeEntity(addToManagers);
		}

		
		public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
            
            
            
            base.AddToManagers(layerToAddTo);
			
			CustomInitialize();
		}
        
		public override void Activity ()
		{
			base.Activity();
            
			
			
			CustomActivity();
		}
        
        
		public override void Destroy ()
		{
			base.Destroy();
            
            
            
            
            if (body != null)
            {
			    // True is passed unless the shared name is "Global". For the levels in
			    // LevelLoader, which use "Global", it is false.
			    body.RemoveFromManagers(ContentManagerName != "Global");
            }
            
            if (sprite != null)
            {
                // The sprite is owned through SpriteManager rather than a shape collection, so it
                // is removed through SpriteManager.
                SpriteManager.RemoveSprite(sprite);
            }
            
            if (overRec != null)
            {
                overRec.RemoveFromManagers(ContentManagerName != "Global");
            }
            
            
			CustomDestroy();
		}

		
		public override void PostInitialize()
		{
            base.PostInitialize();
		}

		/// <summary>
		/// Adds this to the argument layer and all objects this depends on. 
		/// </summary>
		/// <param name="layerToAddTo">The layer to add objects to. If null, objects will be added to the SpriteManager and not removed when changing layers.</param>
		public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp(layerToAddTo);
            
            
			// The transform is zeroed so that attaching with true stores each part's current
			// placement as its offset, and it is restored afterwards.
			float oldRotationX = this.RotationX;
			float oldRotationY = this.RotationY;
			float oldRotationZ = this.RotationZ;
			float oldPositionAbsoluteX = this.X;
			float oldPositionAbsoluteY = this.Y;
			float oldPositionAbsoluteZ = this.Z;
            
			this.X = 0f;
			this.Y = 0f;
			this.Z = 0f;
			this.RotationX = 0f;
			this.RotationY = 0f;
			this.RotationZ = 0f;
			mbody.AddToManagers(layerToAddTo);
            
			// Only shapes that have no parent are attached. For a platform at (0, 20), a shape
			// loaded at (-4, 1) is stored with offset (-4, 1) and ends up at (-4, 21) after the
			// restore below.
			mbody.AttachAllDetachedTo(this, true);
            
            
			SpriteManager.AddToLayer(sprite, layerToAddTo);
			// A sprite that already has a parent keeps it; only an unparented clone is attached
			// here.
			if (sprite.Parent == null)
			{
				sprite.AttachTo(this, true);
			}
            
            
            
			moverRec.AddToManagers(layerToAddTo);
            
			moverRec.AttachAllDetachedTo(this, true);
            
			this.X = oldPositionAbsoluteX;
			this.Y = oldPositionAbsoluteY;
			this.Z = oldPositionAbsoluteZ;
			this.RotationX = oldRotationX;
			this.RotationY = oldRotationY;
			this.RotationZ = oldRotationZ;
		}

		public override void ConvertToManuallyUpdated()
		{
			// The sprite clone is handed to SpriteManager separately. Dependencies are forced
			// first, so the attached parts stop at their current absolute positions.
			base.ConvertToManuallyUpdated();
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(sprite);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			ContentManagerName = contentManagerName;
            
			// Once this type has loaded with the global manager, a load under any other name
			// throws. Repeated global loads go through.
			if (contentManagerName == FlatRedBallServices.GlobalContentManager)
			{
				HasBeenLoadedWithGlobalContentManager = true;
			}
			else if (HasBeenLoadedWithGlobalContentManager)
			{
				throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
			}


			if (IsStaticContentLoaded == false)
			{
                IsStaticContentLoaded = true;
                lock (mLockObject)
                {
					if ((mHasRegisteredUnload == false) && ( ContentManagerName != FlatRedBallServices.GlobalContentManager))
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("platformStaticUnload", UnloadStaticContent);
						mHasRegisteredUnload = true;
					}
                }
				
				// Set when at least one of the three files was missing from the content manager
				// before being loaded here.
				bool shouldLoad = false;
				if (!FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/entities/planetoids/platform/scenefile.scnx", ContentManagerName))
				{
					shouldLoad = true;
				}
				
				
				SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/planetoids/platform/scenefile.scnx", ContentManagerName);
				if (!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/platform/shapefile2.shcx", ContentManagerName))
				{
					shouldLoad = true;
				}
				
				
				ShapeFile2 = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/platform/shapefile2.shcx", ContentManagerName);
				if (!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/platform/shapeover.shcx", ContentManagerName))
				{
					shouldLoad = true;
				}
				
				
				ShapeOver = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/platform/shapeover.shcx", ContentManagerName);

				// For the "Global" name, neither registration block runs, so UnloadStaticContent
				// is not attached to any manager.
				if (shouldLoad && ContentManagerName != FlatRedBallServices.GlobalContentManager)
				{
                    lock (mLockObject)
					{
						if ((mHasRegisteredUnload == false) && ( ContentManagerName != FlatRedBallServices.GlobalContentManager))
						{
							FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("platformStaticUnload", UnloadStaticContent);
							mHasRegisteredUnload = true;
						}
                    }
				}
                
    
				CustomLoadStaticContent(contentManagerName);
			}

		}

		public static void UnloadStaticContent()
		{
			// Resetting both flags first makes the next LoadStaticContent reload everything and
			// register again.
			IsStaticContentLoaded = false;
			mHasRegisteredUnload = false;

			
			if (SceneFile != null)
			{
				// The flag is computed from the shared planetoid name as it stands now, which
				// MazeWorld01 may have written.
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

		static bool HasBeenLoadedWithGlobalContentManager = false;
		static object mLockObject = new object();

		/// <summary>
		/// Hides planetoid's version and returns one of the three statics by field name, or null
		/// for any other name.
		/// </summary>
		public new static object GetStaticMember(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "ShapeFile2":
					return ShapeFile2;
				case  "ShapeOver":
					return ShapeOver;
			}
			return null;
		}

		/// <summary>
		/// Matches the same names as GetStaticMember and returns the shared statics, not this
		/// platform's clones.
		/// </summary>
		object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "ShapeFile2":
					return ShapeFile2;
				case  "ShapeOver":
					return ShapeOver;
			}
			return null;
		}

		static bool mHasRegisteredUnload = false;
		static bool IsStaticContentLoaded = false;
	}
	
	
}
