/*
 * Drives the Gamescreen life cycle on top of the FlatRedBall Screen base and hands each stage to
 * the partial Custom methods. Initialize loads static content, runs PostInitialize and, when
 * asked, AddToManagers, which calls AddToManagersBottomUp before CustomInitialize. Activity lets
 * the base screen run first and calls CustomActivity only while IsActivityFinished is false.
 * Destroy runs the base teardown before CustomDestroy. A static flag shared by every instance
 * records whether static content was ever loaded through the global content manager.
 */
#region Using Statements

using System; // Exception
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics; // BlendState
using FlatRedBall.Performance.Measurement;
using FlatRedBall;
using FlatRedBall.Screens;
using LD23.Entities;



#endregion

namespace LD23.Screens
{
    #region Enums

	public enum AsyncLoadingState
	{
		NotStarted, LoadingScreen, Done
	}

    #endregion

	public partial class Gamescreen : Screen
	{
        static bool HasBeenLoadedWithGlobalContentManager = false;

        public Gamescreen()
            : base("Gamescreen")
        {
        }

        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers();
            }
        }

        public override void AddToManagers()
        {
            AddToManagersBottomUp();
            CustomInitialize();
        }

        public override void Activity(bool firstTimeCalled)
        {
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
            if (contentManagerName == FlatRedBallServices.GlobalContentManager)
            {
                // Once content has loaded through the global content manager, any later load with
                // another manager name throws instead of loading.
                HasBeenLoadedWithGlobalContentManager = true;
            }
            else if (HasBeenLoadedWithGlobalContentManager)
            {
                throw new Exception("This type has been loaded with a Global content manager, then loaded with a non-global.  This can lead to a lot of bugs");
            }
            CustomLoadStaticContent(contentManagerName);
        }

        object GetMember(string memberName)
        {
            return null;
        }
    }
}
