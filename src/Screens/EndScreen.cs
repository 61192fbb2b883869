/*
 * Shows the closing screen: a fixed camera, a tiled starfield and centred end text in a bitmap
 * font. Each frame it checks for Space or an arrow key; a press resets the level and finishes the
 * screen, which then moves on to Gamescreen. Destroy removes the grid and the text.
 */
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
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Gui;

namespace LD23.Screens
{
	public partial class EndScreen
	{
		private FlatRedBall.Graphics.Text textImg;
		private FlatRedBall.ManagedSpriteGroups.SpriteGrid spriteGrid;
		private FlatRedBall.Camera cam;

		void CustomInitialize()
		{
			#region Camera setup
			
			cam = FlatRedBall.SpriteManager.Camera;

			// Detaching first stops the camera following a former parent, so the absolute position
			// set next holds.
			cam.Detach();
			cam.X = 0;
			cam.Y = 0;
			cam.Z = 40.0f;
			#endregion
			
			createSpriteGrid();
			
			// Loaded into the global content manager, so it outlives this screen's content.
			BitmapFont bForHoboMed = new BitmapFont("Content\\HoboSTD_0", "Content\\HoboSTD.fnt", FlatRedBall.FlatRedBallServices.GlobalContentManager);
			
			textImg = FlatRedBall.Graphics.TextManager.AddText("Well that's my Ludum Dare entry\n\nThanks for playing\n\nNext Time I'll try and do more\n\nPress space to play again");
			
			textImg.X = 0;
			textImg.Y = 0;
			textImg.Scale = 1.5f;
			textImg.Spacing = 1.5f;
			// Colour components are in the 0 to 1 range.
			textImg.SetColor(0.509f, 0.109f, 0.11f);
			textImg.Font = bForHoboMed;
			textImg.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			
			
		}
		private void createSpriteGrid()
		{
			// Template sprite that the grid copies for each tile.
			Sprite placeholder = new Sprite();

			placeholder.Texture = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/starfeild");
			

			// A scale of 12 gives a sprite 24 units wide, matching GridSpacing 24, so tiles meet
			// edge to edge.
			placeholder.ScaleX = 12.0f;
			placeholder.ScaleY = 12.0f;

			placeholder.X = 0;
			placeholder.Y = 0;
			// Z −2 places the background behind the text at Z 0.
			placeholder.Z = -2;

			spriteGrid =
				new FlatRedBall.ManagedSpriteGroups.SpriteGrid(FlatRedBall.SpriteManager.Camera, FlatRedBall.ManagedSpriteGroups.SpriteGrid.Plane.XY, placeholder);



			spriteGrid.GridSpacing = 24.0f;
			spriteGrid.XLeftBound = -44.0f;
			spriteGrid.XRightBound = 44.0f;
			spriteGrid.YTopBound = 44.0f;
			spriteGrid.YBottomBound = -44.0f;

			// Fills the area within the ±44 bounds with tiles.
			spriteGrid.PopulateGrid();
			spriteGrid.FillToBounds();
		}
		
		public void inputStuff()
		{
		    // KeyPushed is true only on the frame a key goes down.
		    if(InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Space) || InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Up) || InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Down) || InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Right) || InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Left))
			{
				// Resets to level 1; finishing the activity sends the game to the NextScreen set
				// in Initialize.
				Globals.level = 1;
		        IsActivityFinished = true;
			}
		}
		
		void CustomActivity(bool firstTimeCalled)
		{
			inputStuff();
		}

		void CustomDestroy()
		{
			// Removes the grid and text this screen made; the font stays in the global content
			// manager.
			spriteGrid.Destroy();
			FlatRedBall.Graphics.TextManager.RemoveText(textImg);
		}

		static void CustomLoadStaticContent(string contentManagerName)
		{


		}
	}
}
