/*
 * Drives Gamescreen through the static Play helpers and checks how the player walks, jumps, lands
 * on and leaves planetoids, is pushed out of solid ones, is put back after falling too far, and
 * shows collision outlines. Each test first calls Begin for a level, then advances frames or sets
 * Player fields directly. It then reads back position, velocity, the player's flags, the
 * planetoids in TheLevel and how many times a named sound was played.
 */
using FlatRedBall.Math.Geometry;
using LD23.Entities.planetoids;
using LD23.Screens;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static LD23.Tests.Play;

namespace LD23.Tests
{
    public class PlayerTests
    {
        [Fact]
        public void ArrowsWalkAndSpaceJumpsOnceMoreInTheAirButNotAThirdTime()
        {
            Begin(typeof(Gamescreen), level: 1);
            // Waiting to land first means the walking below starts from a surface and not in
            // mid-fall.
            UntilGrounded();
            float x = Player.X;

            Hold(Keys.Right, 30);
            Assert.True(Player.X > x + 7);
            x = Player.X;
            Hold(Keys.Left, 60);
            // Left is held twice as long as Right was, so the player must come back more than
            // twice as far.
            Assert.True(Player.X < x - 15);
            Frames(1);
            // One frame after the keys are released, horizontal speed is exactly zero, so the
            // player does not slide.
            Assert.Equal(0, Player.XVelocity);

            Push(Keys.Space);
            Assert.False(Player.grounded);
            Assert.True(Player.YVelocity > 0);
            Frames(30);
            float rising = Player.YVelocity;
            Push(Keys.Up);
            // Up in mid-air raises the upward speed above what the fall had left, so Up gives the
            // second jump.
            Assert.True(Player.YVelocity > rising);
            Frames(10);
            rising = Player.YVelocity;
            Push(Keys.Space);
            // Space again only lowers the speed, so a third jump is refused and gravity keeps
            // acting.
            Assert.True(Player.YVelocity < rising);
            // The two sounds are the Space jump and the Up air jump; the refused press plays
            // nothing.
            Assert.Equal(2, Played("Jump"));
        }

        [Fact]
        public void FallingOntoThePlatformLandsAndWalkingOffItsEndFallsAgain()
        {
            Begin(typeof(Gamescreen), level: 1);
            // The player starts at height 30 with a constant downward acceleration of 20.
            Assert.Equal(30, Player.Y);
            Assert.Equal(-20, Player.YAcceleration);

            UntilGrounded();
            Assert.Same(TheLevel.planetoids[0], Player.lastPlanetoid);
            // Landing switches gravity off and stops vertical motion, which is why Y stays fixed
            // for the next 30 frames.
            Assert.Equal(0, Player.YAcceleration);
            Assert.Equal(0, Player.YVelocity);
            Assert.Equal(1, Played("Land"));
            // Landing sets doubleJump to true.
            Assert.True(Player.doubleJump);
            float standing = Player.Y;
            Frames(30);
            Assert.Equal(standing, Player.Y);

            // Walking right long enough runs off the far end of the first planetoid, which brings
            // gravity back.
            Hold(Keys.Right, 4 * 60);
            Assert.False(Player.grounded);
            Assert.Equal(-20, Player.YAcceleration);
            Assert.True(Player.Y < standing);
        }

        [Fact]
        public void JumpingUpThroughAPlanetoidDoesNotLandOnIt()
        {
            Begin(typeof(Gamescreen), level: 1);
            UntilGrounded();
            Planetoid(3, out Merc merc);
            Player.X = merc.X;
            // The player is put 4 below the Merc's centre and moving up at 25, as if jumping into
            // it from underneath.
            Player.Y = merc.Y - 4;
            Player.grounded = false;
            Player.YVelocity = 25;
            Player.YAcceleration = -20;
            Frames(2);

            Assert.False(Player.grounded);
            // The count is still the one landing from UntilGrounded, so passing up through the
            // Merc did not count as a landing.
            Assert.Equal(1, Played("Land"));

            // Up to 120 frames are allowed for the player to come back down and land.
            for (int i = 0; i < 120 && !Player.grounded; i++)
            {
                Frames(1);
            }
            Assert.Same(merc, Player.lastPlanetoid);
            // The player ends up resting on top of the Merc, more than 6 above its centre.
            Assert.True(Player.Y > merc.Y + 6);
        }

        [Fact]
        public void OnlyASolidPlanetoidPushesThePlayerOutFromItsSide()
        {
            Begin(typeof(Gamescreen), level: 1);
            Frames(1);
            Planetoid(8, out Jup01 jup01);
            Player.X = jup01.X - 7;
            Player.Y = jup01.Y;
            Player.YVelocity = 0;
            // Gravity and vertical speed are zeroed so that only the collision can move the
            // player.
            Player.YAcceleration = 0;
            Frames(1);

            // Starting 7 from the Jup01 centre, the player is moved out to 7.5 along X only, and
            // the body circle moves with the player.
            Assert.Equal(jup01.X - 7.5f, Player.X, 3);
            Assert.Equal(jup01.Y, Player.Y, 3);
            Assert.Equal(jup01.X - 7.5f, ((Circle)Player.body.Shapes[0]).X, 3);

            Planetoid(4, out Venus venus);
            Player.X = venus.X - 7;
            Player.Y = venus.Y;
            Frames(1);
            // At the same distance from a Venus the player stays at 7, so a Venus does not push
            // the player out.
            Assert.Equal(venus.X - 7, Player.X, 3);
        }

        [Fact]
        public void FallingBelowYMinus30PutsThePlayerBackAtTheStart()
        {
            Begin(typeof(Gamescreen), level: 2);
            Frames(1);
            Player.X = 40;
            Player.Y = -29;
            Frames(1);
            // At -29 the player is left where it was.
            Assert.Equal(40, Player.X);

            Player.Y = -31;
            Frames(1);
            // At -31 the player is put back at (0, 30), the same height the level starts at.
            Assert.Equal(0, Player.X);
            Assert.Equal(30, Player.Y);
        }

        [Fact]
        public void CollisionOutlinesAreHiddenUnlessCollisionIsOff()
        {
            Begin(typeof(Gamescreen), level: 3);
            Assert.False(Player.body.Shapes[0].Visible);
            Assert.False(TheLevel.planetoids[5].overRec.Shapes[0].Visible);

            // A second Begin in the same test restarts the level, this time with collisionOff set
            // to false.
            Begin(typeof(Gamescreen), level: 3, collisionOff: false);
            Assert.True(Player.body.Shapes[0].Visible);
            Assert.True(TheLevel.planetoids[5].body.Shapes[0].Visible);
            Assert.True(TheLevel.TheExit.body.Shapes[0].Visible);
        }

        /// <summary>
        /// Assert.IsType fails the test unless the planetoid at that index has exactly type T, and
        /// returns it with that type.
        /// </summary>
        static void Planetoid<T>(int index, out T planetoid) where T : planetoid
        {
            planetoid = Assert.IsType<T>(TheLevel.planetoids[index]);
        }
    }
}
