/*
 * Loads each level through Gamescreen with the Play driver and checks what the level puts into
 * SpriteManager, where its planetoids have moved after a fixed number of frames, and that leaving
 * the game for Menu removes everything the game added. Each test starts with Begin, which destroys
 * the screen before it and resets the statics, and then advances the game in frames of Step
 * seconds.
 */
using System;
using System.Linq;
using FlatRedBall;
using LD23.Entities.planetoids;
using LD23.Screens;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static LD23.Tests.Play;

namespace LD23.Tests
{
    public class LevelTests
    {
        [Theory]
        [InlineData(1, "platform Sun EarthLike Merc Venus HalfBrown moon astro001 Jup01 platform", 310)]
        [InlineData(2, "Sun platform Merc astroRot001 astroRot002 astroRot003 astroRot001 astroRot002 astroRot003 astroRot001 astroRot002 astroRot003 astroRot001 astroRot002 astroRot003 HalfBrown SatLike moon moon moon platform", 310)]
        [InlineData(3, "platform Sun astro001 astro001 astro001 MazeWorld01 platform", 270)]
        public void EachLevelLoadsItsPlanetoidsAndExit(int level, string planetoids, float exitY)
        {
            Begin(typeof(Gamescreen), level);
            // One frame runs the screen's first Activity, with firstTimeCalled true, before
            // anything is checked.
            Frames(1);

            // The type names are joined in list order, so the indexes the later tests use follow
            // these strings: in level 1, index 5 is HalfBrown, 6 is moon and 8 is Jup01.
            Assert.Equal(planetoids, string.Join(" ", TheLevel.planetoids.Select(planetoid => planetoid.GetType().Name)));
            Assert.All(TheLevel.planetoids, planetoid => Assert.Contains(planetoid, SpriteManager.Managed));
            Assert.Equal(0, TheLevel.TheExit.X);
            Assert.Equal(exitY, TheLevel.TheExit.Y);
            Assert.Contains(TheLevel.TheExit.body.Shapes[0], SpriteManager.Managed);
        }

        [Fact]
        public void MoonTurnsRoundItsPlanetWhileItsOwnTurnStays()
        {
            Begin(typeof(Gamescreen), level: 1);
            Frames(300);

            HalfBrown brown = (HalfBrown)TheLevel.planetoids[5];
            moon moon = (moon)TheLevel.planetoids[6];
            // 300 frames of 1/60 s at 0.2 per second give exactly 1 radian.
            double angle = 0.2 * 300 * Step;
            // A point 20 units above the planet, turned by the angle as UpdateDependencies turns
            // it, lands at (-20 sin a, 20 cos a) from the planet.
            Assert.Equal(brown.X - 20 * Math.Sin(angle), moon.X, 2);
            Assert.Equal(brown.Y + 20 * Math.Cos(angle), moon.Y, 2);
            Assert.Equal(0, moon.RotationZ, 4);
            // The moon's overRec shape is expected 3 units above the moon's centre.
            Assert.Equal(moon.Y + 3, moon.overRec.Shapes[0].Y, 2);
        }

        [Fact]
        public void RingPiecesCircleTheSunAndJup01Spins()
        {
            Begin(typeof(Gamescreen), level: 2);
            Frames(600);

            Sun sun = (Sun)TheLevel.planetoids[0];
            LD23.Entities.planetoids.astro.astroRot002 piece = (LD23.Entities.planetoids.astro.astroRot002)TheLevel.planetoids[7];
            // 600 frames are 10 s, so the angle is 1.6 + 1 = 2.6; the piece is expected at the
            // relative point (5, 105) turned by that angle round the sun.
            double angle = 1.6 + 0.1 * 600 * Step;
            Assert.Equal(sun.X + 5 * Math.Cos(angle) - 105 * Math.Sin(angle), piece.X, 1);
            Assert.Equal(sun.Y + 5 * Math.Sin(angle) + 105 * Math.Cos(angle), piece.Y, 1);
            Assert.Equal(0, piece.RotationZ, 4);

            Begin(typeof(Gamescreen), level: 1);
            Frames(60);
            // 60 frames make one second, so Jup01 is expected to turn at 0.3 per second.
            Assert.Equal(0.3f, TheLevel.planetoids[8].RotationZ, 3);
        }

        [Fact]
        public void LeavingTheGameRemovesEveryEntityShapeAndSprite()
        {
            Begin(typeof(Menu), level: 2);
            Frames(1);
            // The count is taken on the menu; pressing Space must add objects, and one frame of
            // Escape must bring the count back to exactly this number.
            int before = SpriteManager.Managed.Count;
            Push(Keys.Space);
            Assert.True(SpriteManager.Managed.Count > before);

            Hold(Keys.Escape, 1);

            Assert.IsType<Menu>(FlatRedBall.Screens.ScreenManager.CurrentScreen);
            Assert.Equal(before, SpriteManager.Managed.Count);
        }

        [Fact]
        public void AnEntityLoadedWithTheGlobalManagerRefusesAnother()
        {
            Begin(typeof(Gamescreen), level: 1);

            // Asking for a second content manager throws, and the message names the global one;
            // the call with "Global" that follows must not throw.
            Exception refused = Assert.Throws<Exception>(() => EarthLike.LoadStaticContent("Gamescreen"));
            Assert.Contains("Global content manager", refused.Message);
            EarthLike.LoadStaticContent("Global");
        }
    }
}
