/*
 * Tracks whether global content is initialized; Initialize loads nothing and only sets the flag.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Model;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Gui;
using FlatRedBall.Audio;
using FlatRedBall.Content.AnimationChain;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Graphics;
using Color = Microsoft.Xna.Framework.Color;

namespace LD23
{
	public static class GlobalContent
	{
		/// <summary>
		/// The global manager's name, matching the "Global" literal used by the entities' unload
		/// code.
		/// </summary>
		static string ContentManagerName = "Global";


        private static bool mIsInitialized;

        public static bool IsInitialized
        {
            get { return mIsInitialized; }
            private set { mIsInitialized = value; }
        }

		public static void Initialize()
		{

			IsInitialized = true;
		}
	}
}
