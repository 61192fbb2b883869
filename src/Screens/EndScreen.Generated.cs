using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Color = Microsoft.Xna.Framework.Color;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Utilities;
using FlatRedBall.Screens;
using LD23.Entities;
using LD23.Screens;
using System;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Gui;

namespace LD23.Screens
{
	public partial class EndScreen : Screen
	{


        public EndScreen()
			: base("EndScreen")
		{
		}

		public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			#region Make the game move to the next screen when Activity is done
			
            this.NextScreen = typeof(LD23.Screens.Gamescreen).FullName;
            
			#endregion
			#region Post initialize re-call
			
            PostInitialize();
			
			#endregion
			if (addToManagers) AddToManagers();
		}

		public override void AddToManagers()
		{
			AddToManagersBottomUp();
			CustomInitialize();
		}


		public override void Activity(bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				
				
				
			}
			else
			{
			}
			
            base.Activity(firstTimeCalled);
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}



		}

		public override void Destroy()
		{
			base.Destroy();

			CustomDestroy();

		}

        public virtual void PostInitialize()
        {
            
        }
        public virtual void AddToManagersBottomUp()
        {
			
        }
        
        public virtual void ConvertToManuallyUpdated()
        {
        	
        }

        public static void LoadStaticContent(string contentManagerName)
        {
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


            CustomLoadStaticContent(contentManagerName);
        }
		
		private object GetMember(string memberName)
		{
			return null;
		}
		
		#if DEBUG
        static bool HasBeenLoadedWithGlobalContentManager = false;
        #endif
	}
}
