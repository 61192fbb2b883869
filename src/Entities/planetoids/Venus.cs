using System;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Audio;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Input;

#if FRB_XNA
using Microsoft.Xna.Framework;
#endif

namespace LD23.Entities.planetoids
{
    public class Venus : planetoid, FlatRedBall.Graphics.IDestroyable
    {
        private static FlatRedBall.Scene SceneFile;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeFile2;
        private static FlatRedBall.Math.Geometry.ShapeCollection ShapeOver;
        private FlatRedBall.Sprite sprite;

        public void MyInitialize(float x, float y)
        {

            base.X = x;
            base.Y = y;
        }
        
        
        private void CustomInitialize()
        {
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

        public static string ContentManagerName
        {
            get { return Entities.planetoids.planetoid.ContentManagerName; }
            set { Entities.planetoids.planetoid.ContentManagerName = value; }
        }

        public Venus(string contentManagerName) : 
                this(contentManagerName, true)
        {
        }

        public Venus(string contentManagerName, bool addToManagers) : 
                base(contentManagerName, addToManagers)
        {
            ContentManagerName = contentManagerName;
        }
        
        protected override void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            mbody = ShapeFile2.Clone();
            moverRec = ShapeOver.Clone();
            
            sprite = SceneFile.Sprites.FindByName("venus1").Clone();

			base.InitializeEntity(addToManagers);
        }

        public override void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            base.AddToManagers(layerToAddTo);
            CustomInitialize();
        }

        public override void Activity()
        {
            
            base.Activity();


            CustomActivity();
        }
		
		public override void Destroy()
		{
            base.Destroy();
            if (this.body != null)
            {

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

            CustomDestroy();
		}
        
        public override void PostInitialize()
        {
            base.PostInitialize();
        }
        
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
        
        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);

            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.sprite);
            
            
        }
        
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
            }
            return null;
        }
        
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
            }
            return null;

        }
        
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
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("VenusStaticUnload", UnloadStaticContent);
                        mHasRegisteredUnload = true;
                    }
                }
				bool shouldLoadContent = false;
				if (!FlatRedBallServices.IsLoaded<FlatRedBall.Scene>(@"content/entities/planetoids/venus/scenefile.scnx", ContentManagerName))
				{
					shouldLoadContent = true;
				}
				SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/planetoids/venus/scenefile.scnx", ContentManagerName);
				if (!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/venus/shapefile2.shcx", ContentManagerName))
				{
					shouldLoadContent = true;
				}
				ShapeFile2 = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/venus/shapefile2.shcx", ContentManagerName);
				if (!FlatRedBallServices.IsLoaded<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/venus/shapeover.shcx", ContentManagerName))
				{
					shouldLoadContent = true;
				}
				ShapeOver = FlatRedBallServices.Load<FlatRedBall.Math.Geometry.ShapeCollection>(@"content/entities/planetoids/venus/shapeover.shcx", ContentManagerName);
                if (shouldLoadContent && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                {
                    lock (mLockObject)
                    {
                        if (!mHasRegisteredUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                        {
                            FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("VenusStaticUnload", UnloadStaticContent);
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
