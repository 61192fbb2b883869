using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;

namespace LD23.Screens
{
	/// <summary>
	/// The start-up screen, and where Escape in the game leads. Space goes on at Globals.level.
	/// </summary>
	public partial class Menu
	{
		private FlatRedBall.Graphics.Text textImg;

		void CustomInitialize()
		{
			// Gamescreen leaves the camera attached to its player.
			FlatRedBall.Camera cam = FlatRedBall.SpriteManager.Camera;
			cam.Detach();
			cam.X = 0;
			cam.Y = 0;
			cam.Z = 40.0f;

			BitmapFont bForHoboMed = new BitmapFont("Content\\HoboSTD_0", "Content\\HoboSTD.fnt", FlatRedBall.FlatRedBallServices.GlobalContentManager);

			textImg = FlatRedBall.Graphics.TextManager.AddText("Press space to play");
			textImg.X = 0;
			textImg.Y = 0;
			textImg.Scale = 1.5f;
			textImg.Spacing = 1.5f;
			textImg.SetColor(0.509f, 0.109f, 0.11f);
			textImg.Font = bForHoboMed;
			textImg.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
		}

		void CustomActivity(bool firstTimeCalled)
		{
			if (InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Space))
			{
				IsActivityFinished = true;
			}
		}

		void CustomDestroy()
		{
			FlatRedBall.Graphics.TextManager.RemoveText(textImg);
		}
	}
}
