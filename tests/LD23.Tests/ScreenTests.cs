/*
 * Walks the game through its screens and checks each move: startup on the Menu, Space into
 * Gamescreen at Globals.level, and Escape back to the Menu and on again. It also checks that
 * touching the exit moves on a level, that leaving the last level shows EndScreen, and that Space
 * there restarts at level 1. Each level is recognised by planetoid types or counts that belong to
 * it.
 */
using System.Linq;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using LD23.Entities.planetoids.astro;
using LD23.Screens;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static LD23.Tests.Play;

namespace LD23.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void ProgramStartsOnTheMenu()
        {
            // Game1 is built directly, so Reset is called instead of Begin.
            Reset();
            Game1 game = new Game1();
            game.RunOneFrame();

            Menu menu = Assert.IsType<Menu>(ScreenManager.CurrentScreen);
            Text text = Field<Text>(menu, "textImg");
            // The text is lower-cased first, so the check ignores the capitals actually shown.
            Assert.Contains("press space", text.DisplayText.ToLowerInvariant());
            // The menu text must be registered with TextManager as well as being stored on the
            // Menu.
            Assert.Contains(text, TextManager.Texts);

            // The first frame drawn in the game already looks from the player's place.
            game.IsFixedTimeStep = false;
            // From here on, every keyboard read reports Space as held down.
            InputManager.Keyboard.ReadState = () => new KeyboardState(Keys.Space);
            game.RunOneFrame();
            Assert.IsType<Gamescreen>(ScreenManager.CurrentScreen);
            Assert.Equal(Player.Y, FlatRedBall.SpriteManager.Camera.Y);
            // In the game the camera sits at the player's height and 80 units in front of the
            // player on Z.
            Assert.Equal(Player.Z + 80, FlatRedBall.SpriteManager.Camera.Z);
        }

        [Fact]
        public void SpaceOnTheMenuStartsTheGameAtTheCurrentLevel()
        {
            Begin(typeof(Menu), level: 2);
            // Three frames with no input leave the Menu in place.
            Frames(3);
            Assert.IsType<Menu>(ScreenManager.CurrentScreen);

            Push(Keys.Space);

            Assert.IsType<Gamescreen>(ScreenManager.CurrentScreen);
            Assert.Equal(2, Globals.level);
            // Four astroRot003 planetoids show that the level-2 layout was loaded.
            Assert.Equal(4, TheLevel.planetoids.OfType<astroRot003>().Count());
            Assert.Equal(1, Played("music1"));
        }

        [Fact]
        public void EscapeOpensTheMenuAndSpaceGoesOnAtTheSameLevel()
        {
            Begin(typeof(Gamescreen), level: 3);
            Frames(2);

            Hold(Keys.Escape, 1);
            Assert.IsType<Menu>(ScreenManager.CurrentScreen);
            Assert.Null(FlatRedBall.SpriteManager.Camera.Parent);
            // On the Menu the camera is detached from everything and sits at Z 40.
            Assert.Equal(40, FlatRedBall.SpriteManager.Camera.Z);

            Frames(2);
            Push(Keys.Space);
            Assert.IsType<Gamescreen>(ScreenManager.CurrentScreen);
            Assert.Equal(3, Globals.level);
            // A MazeWorld01 at index 5 marks the level-3 layout, so Space went on at the same
            // level.
            Assert.IsType<LD23.Entities.planetoids.MazeWorld01>(TheLevel.planetoids[5]);
        }

        [Fact]
        public void TouchingTheExitLoadsTheNextLevelAndAfterTheLastTheEndScreen()
        {
            Begin(typeof(Gamescreen), level: 1);
            Frames(1);
            // The screen is kept so the test can tell whether a new Gamescreen replaces it.
            Gamescreen first = (Gamescreen)ScreenManager.CurrentScreen;
            // Placing the player on the exit's position counts as touching the exit.
            Player.X = TheLevel.TheExit.X;
            Player.Y = TheLevel.TheExit.Y;
            Frames(2);

            Assert.Equal(2, Globals.level);
            Assert.Equal(1, Played("Exit"));
            // A new Gamescreen instance is created for the next level rather than the old one
            // being reused.
            Assert.NotSame(first, ScreenManager.CurrentScreen);
            Assert.IsType<Gamescreen>(ScreenManager.CurrentScreen);
            Assert.Equal(4, TheLevel.planetoids.OfType<astroRot001>().Count());

            Begin(typeof(Gamescreen), level: 3);
            Frames(1);
            Player.X = TheLevel.TheExit.X;
            Player.Y = TheLevel.TheExit.Y;
            Frames(2);

            // Leaving level 3 still raises Globals.level to 4, but the game shows EndScreen
            // instead of another level.
            Assert.Equal(4, Globals.level);
            Assert.IsType<EndScreen>(ScreenManager.CurrentScreen);
        }

        [Fact]
        public void SpaceOnTheEndScreenStartsAgainAtLevelOne()
        {
            Begin(typeof(EndScreen), level: 4);
            Frames(2);
            Assert.Contains(TextManager.Texts, text => text.DisplayText.Contains("Thanks for playing"));

            Push(Keys.Space);

            Assert.IsType<Gamescreen>(ScreenManager.CurrentScreen);
            // Space sets the level back to 1, as the Jup01 at index 8 of the level-1 layout
            // confirms.
            Assert.Equal(1, Globals.level);
            Assert.IsType<LD23.Entities.planetoids.Jup01>(TheLevel.planetoids[8]);
            // The thanks text is removed from TextManager once the game screen takes over.
            Assert.DoesNotContain(TextManager.Texts, text => text.DisplayText.Contains("Thanks for playing"));
        }
    }
}
