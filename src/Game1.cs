/*
 * Ties the XNA game loop to FlatRedBall. Initialize sets up the engine, global content and the
 * Menu screen, in that order. Each Update steps the engine before the current screen, and Draw
 * renders through the engine.
 */
using FlatRedBall;
using FlatRedBall.Screens;
using LD23.Screens;
using Microsoft.Xna.Framework;

namespace LD23
{
    /// <summary>
    /// Starts FlatRedBall on the Menu screen and hands it every frame.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
        }

        protected override void Initialize()
        {
            // The engine must be initialized before GlobalContent loads and before the first
            // screen starts.
            FlatRedBallServices.InitializeFlatRedBall(this, graphics);
            GlobalContent.Initialize();
            ScreenManager.Start(typeof(Menu));

            base.Initialize();
        }

        protected override void Update(GameTime gameTime)
        {
            // The engine step reads input first, so the screen's Activity sees this frame's keys.
            FlatRedBallServices.Update(gameTime);
            ScreenManager.Activity();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            FlatRedBallServices.Draw();

            base.Draw(gameTime);
        }
    }
}
