/*
 * A plain positioned entity that SpriteManager updates, with empty Custom hooks for behaviour
 * specific to the type. Construction runs InitializeEntity, which loads static content, calls
 * PostInitialize and, when asked, AddToManagers. AddToManagers registers the object, runs
 * AddToManagersBottomUp and then CustomInitialize. Static content is guarded by a load-once flag
 * that all instances share and that UnloadStaticContent clears. That method is registered with a
 * non-global content manager to run when that manager unloads. Destroy removes the object from
 * SpriteManager before CustomDestroy.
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

namespace LD23.Entities
{
	public class character : PositionedObject, FlatRedBall.Graphics.IDestroyable
	{
		private void CustomInitialize()
		{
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

		// This is made static so that static lazy-loaded content can access it.
		public static string ContentManagerName {get; set;}
		/// <summary>
		/// Holds the layer passed to AddToManagers; it stays null on the default construction path,
		/// which passes no layer.
		/// </summary>
		protected Layer LayerProvidedByContainer = null;

		/// <summary>
		/// Registers the entity with the managers; use the two-argument form with false to build it
		/// without registering.
		/// </summary>
		public character (string contentManagerName) : 
			this(contentManagerName, addToManagers: true)
		{
		}
        
		public character (string contentManagerName, bool addToManagers) : 
			base()
		{
            
			
			ContentManagerName = contentManagerName;
			InitializeEntity(addToManagers);
		}
		
		
		
		
		/// <summary>
		/// This is virtual and called from the constructor, so an override runs before the derived
		/// constructor's body. Static content is loaded before PostInitialize, so it is already
		/// present when that runs.
		/// </summary>
		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            
            
            
			
            
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            
            
            AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}
        
		public virtual void Activity ()
		{
			
			CustomActivity();
		}
        
        
		public virtual void Destroy ()
		{
            
            SpriteManager.RemovePositionedObject(this);
            
            
			CustomDestroy();
		}

		public virtual void PostInitialize ()
		{
		}

		/// <summary>
		/// Adds this to the argument layer and all objects this depends on. 
		/// </summary>
		/// <param name="layerToAddTo">The layer to add objects to. If null, objects will be added to the SpriteManager and not removed when changing layers.</param>
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// The transform is saved, zeroed and restored with nothing attached in between, so the
			// net transform is unchanged.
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
			this.X = oldPositionAbsoluteX;
			this.Y = oldPositionAbsoluteY;
			this.Z = oldPositionAbsoluteZ;
			this.RotationX = oldRotationX;
			this.RotationY = oldRotationY;
			this.RotationZ = oldRotationZ;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Dependencies are brought up to date first, so the object keeps its current absolute
			// placement once automatic updates stop.
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			ContentManagerName = contentManagerName;
            
			// Example: a load with the global manager sets the flag, and repeated global loads
			// pass; a later load under any other name throws below.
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
                // The flag is set before CustomLoadStaticContent runs, and only
                // UnloadStaticContent clears it, so later calls skip the load.
                IsStaticContentLoaded = true;
                lock (mLockObject)
                {
					// The global manager gets no unload hook, so content loaded under it stays
					// flagged as loaded.
					if ((mHasRegisteredUnload == false) && ( ContentManagerName != FlatRedBallServices.GlobalContentManager))
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("characterStaticUnload", UnloadStaticContent);
						mHasRegisteredUnload = true;
					}
                }
                
    
				CustomLoadStaticContent(contentManagerName);
			}

		}

		public static void UnloadStaticContent()
		{
			// Clearing both flags lets the next LoadStaticContent load again and register a fresh
			// unload hook.
			IsStaticContentLoaded = false;
			mHasRegisteredUnload = false;

            
		}

		static bool HasBeenLoadedWithGlobalContentManager = false;
		static object mLockObject = new object();

		object GetMember(string memberName)
		{
			// The switch has no cases, so every name returns null.
			switch(memberName)
			{
			}
			return null;
		}

		static bool mHasRegisteredUnload = false;
		static bool IsStaticContentLoaded = false;
	}
	
	
}
