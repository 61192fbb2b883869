using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Color = Microsoft.Xna.Framework.Color;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math.Splines;
using FlatRedBall.Gui;
namespace LD23.Entities.planetoids
{
	public partial class HalfBrown : planetoid, FlatRedBall.Graphics.IDestroyable
	{
		// This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName
        {
            get
            {
                return planetoid.ContentManagerName;
            }
            set
            {
                planetoid.ContentManagerName = value;
            }
        }

		FlatRedBall.Sprite sprite;
		static FlatRedBall.Scene SceneFile;
		static FlatRedBall.Math.Geometry.ShapeCollection ShapeFile2;
		static FlatRedBall.Math.Geometry.ShapeCollection ShapeOver;
        

        public HalfBrown(string contentManagerName) :
            this(contentManagerName, addToManagers: true)
        {
        }

        public HalfBrown(string contentManagerName, bool addToManagers) : base(contentManagerName, addToManagers)
        {
			ContentManagerName = contentManagerName;
        }

        protected override void InitializeEntity(bool addToManagers)
        {
			LoadStaticContent(ContentManagerName);
            
                    this.mbody = ShapeFile2.Clone();
            
                    this.moverRec = ShapeOver.Clone();
            
            sprite = SceneFile.Sprites.FindByName("halfbrown1").Clone();
            

            base.InitializeEntity(addToManagers);
        }
        
        public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
			LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
            
            
            this.CustomInitialize();
            
        }
		        
        public override void Activity()
        {
            base.Activity();
            this.CustomActivity();
            
        }
		
		public override void Destroy()
		{
			base.Destroy();
			
            if(this.body != null)
            {
                body.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
            }

            if(this.sprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(sprite);
                
            }

            if(this.overRec != null)
            {
                overRec.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
            }
            
            this.CustomDestroy();
		}
        
        public override void PostInitialize()
        {
            base.PostInitialize();
        }
        public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // Call the base so that the object manages itself
            base.AddToManagersBottomUp (layerToAddTo);
            // Have the layerToAddTo in this context don't have the layer be handled twice
            
            // Store off the origin - We'll temporarily make it zero
            // so that attached objects aren't messed up.
            float storeRotationX = this.RotationX;
            float storeRotationY = this.RotationY;
            float storeRotationZ = this.RotationZ;
                        float storeX = this.X;
            float storeY = this.Y;
            float storeZ = this.Z;
            Z = 0;
            Y = 0;
            X = 0;
            
            RotationX = 0;
            RotationY = 0;
            RotationZ = 0;

            this.mbody.AddToManagers(layerToAddTo);
            this.mbody.AttachAllDetachedTo(this, true);
            
            SpriteManager.AddToLayer(sprite, layerToAddTo);
            if (sprite.Parent == null)
            {
                sprite.AttachTo(this, true);
            }
            
            this.moverRec.AddToManagers(layerToAddTo);
            this.moverRec.AttachAllDetachedTo(this, true);
            

            // Move the object back to its original location
            X = storeX;
            Y = storeY;
            Z = storeZ;

                        this.RotationX = storeRotationX;
            this.RotationY = storeRotationY;
            this.RotationZ = storeRotationZ;
        }

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
                        SpriteManager.ConvertToManuallyUpdated(this.sprite);

                        
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            ContentManagerName = contentManagerName;

            #if DEBUG
            if (contentManagerName == FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                HasBeenLoadedWithGlobalContentManager = true;
            }
            else if (HasBeenLoadedWithGlobalContentManager)
            {
                throw new System.Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
            }
            #endif

            if (IsStaticContentLoaded == false)
            {
                IsStaticContentLoaded = true;

                lock (mLockObject)
                {
                	if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                	{
	                    FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("HalfBrownStaticUnload", UnloadStaticContent);
	                    mHasRegisteredUnload = true;
                	}
                }

				bool registerUnload = false;
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/entities/planetoids/halfbrown/scenefile.scnx", ContentManagerName))
				{
					registerUnload = true;
				}
				SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/planetoids/halfbrown/scenefile.scnx", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/halfbrown/shapefile2.shcx", ContentManagerName))
				{
					registerUnload = true;
				}
				ShapeFile2 = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/halfbrown/shapefile2.shcx", ContentManagerName);
				if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/halfbrown/shapeover.shcx", ContentManagerName))
				{
					registerUnload = true;
				}
				ShapeOver = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/halfbrown/shapeover.shcx", ContentManagerName);

                if(registerUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                {
                    lock (mLockObject)
                    {
                        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("HalfBrownStaticUnload", UnloadStaticContent);
                            mHasRegisteredUnload = true;
                        }
                    }
                }

                CustomLoadStaticContent(contentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
			IsStaticContentLoaded = false;
			mHasRegisteredUnload = false;
            if(SceneFile != null)
            {
                SceneFile.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
                SceneFile = null;
            }
            if(ShapeFile2 != null)
            {
                ShapeFile2.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
                ShapeFile2 = null;
            }
            if(ShapeOver != null)
            {
                ShapeOver.RemoveFromManagers(ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager);
                ShapeOver = null;
            }
            
         }
		public static object GetStaticMember(string memberName)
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
		
		#if DEBUG
        static bool HasBeenLoadedWithGlobalContentManager = false;
        #endif
        static object mLockObject = new object();
        static bool mHasRegisteredUnload = false;
        static bool IsStaticContentLoaded = false;
		
        private object GetMember(string memberName)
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
    }
}
