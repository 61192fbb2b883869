/*
 * Places the instance at a given world position and, when the global collision switch is off,
 * hides its collision shapes; the activity, destroy and static-load hooks do nothing.
 */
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
using FlatRedBall.Screens;
using FlatRedBall.Gui;
using LD23;
using LD23.Entities;
using LD23.Entities.planetoids;

using FlatRedBall.Graphics.Particle;
using FlatRedBall.Utilities;

namespace LD23.Entities.planetoids
{
	public partial class HalfBrown : planetoid
	{
		/// <summary>
		/// Sets absolute X and Y; this overload attaches the instance to nothing.
		/// </summary>
		public void MyInitialize(float x,float y)
		{
		    X=x;
			Y=y;
		}
		
		private void CustomInitialize()
		{
			// Runs from AddToManagers after the shapes are added; only their visibility changes.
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
	}
}
