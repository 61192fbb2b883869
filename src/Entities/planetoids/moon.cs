/*
 * Makes a moon circle a parent planetoid. MyInitialize hangs the moon on a new pivot attached to
 * the parent, spins the pivot and counter-spins the moon. The pivot is created by MyInitialize and
 * destroyed with the moon.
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
	public partial class moon : planetoid
	{
		/// <summary>
		/// Spinning anchor between the parent and the moon; the moon's relative offset from it sets
		/// the orbit radius.
		/// </summary>
		private pivot rotCenter;
		
					public void MyInitialize(float x,float y,float Speed,planetoid parent)
					{
					    
						rotCenter = new pivot("Global");
						rotCenter.AttachTo(parent,false);
						rotCenter.RelativeRotationZVelocity = Speed;
						this.AttachTo(rotCenter,false);
						RelativeX=x;
						RelativeY=y;
						// Cancels the pivot's spin, e.g. Speed 1 gives +1 on the pivot and −1 on
						// the moon, so the moon keeps a fixed rotation relative to the parent
						// while it circles.
						RelativeRotationZVelocity = -Speed;
					}
					
					public void MyInitialize(float x,float y,float Speed,planetoid parent,float RotOff)
					{
					    
						rotCenter = new pivot("Global");
						rotCenter.AttachTo(parent,false);
						rotCenter.RelativeRotationZVelocity = Speed;
						// Starts the pivot turned, so the moon begins at another point on the same
						// orbit.
						rotCenter.RelativeRotationZ = RotOff;
						this.AttachTo(rotCenter,false);
						RelativeX=x;
						RelativeY=y;
						// Undoes the start offset so the moon's orientation matches the first
						// overload.
						RelativeRotationZ = -RotOff;
						RelativeRotationZVelocity = -Speed;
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
			// Destroys the pivot this moon created.
			rotCenter.Destroy();
		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}
	}
}
