/*
 * Runs one level: it starts music, creates the player, fixes the camera to it, fills the level by
 * Globals.level and lays a starfield behind the player. Each frame handles Escape, moves the
 * player and planetoids, resolves landings and solid collisions, checks the exit and respawns a
 * fallen player. When GameIsFinished is set, it moves on to the end screen or reloads itself for
 * the next level. CustomDestroy tears down what CustomInitialize built.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using LD23.Entities;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Model;
using FlatRedBall.Utilities;

namespace LD23.Screens
{
	public partial class Gamescreen
	{
        /// <summary>
        /// Filled by LevelLoader in CustomInitialize; its planetoids list is walked for updates,
        /// collisions and teardown.
        /// </summary>
        Level lvl = new Level();
        /// <summary>
        /// Static, so it is reset at each initialize and read at the end of every CustomActivity.
        /// </summary>
        static public bool GameIsFinished = false;
        player ThePlayer;
        Camera cam;
        SoundManager sounds;
        List<Sprite> backgrounds;

		void CustomInitialize()
		{
            GameIsFinished = false;
            sounds = new SoundManager();
            sounds.MyInitialize();
            sounds.playCue("music1");

            ThePlayer = new player("Global");

            ThePlayer.addSounds(sounds);

            backgrounds = new List<Sprite>();

            // AttachTo with false leaves the relative values to be set here, so the camera follows
            // the player's X and Y at a fixed Z offset of 80.
            cam = SpriteManager.Camera;
            cam.AttachTo(ThePlayer, false);
            cam.RelativeZ = 80;

            // A level number other than 1, 2 or 3 matches no case and leaves lvl with no
            // planetoids and no exit.
            switch (Globals.level)
            {
                case 1:
                    LevelLoader.loadLevel01(lvl);
                    break;
                case 2:
                    LevelLoader.loadLevel02(lvl);
                    break;
                case 3:
                    LevelLoader.loadLevel03(lvl);
                    break;
            }

            // Must run after ThePlayer exists, because every background sprite is attached to it.
            createSpriteGrid();
		}

        private void createSpriteGrid()
        {
            // Fifteen offsets make a 5 by 3 grid; with ScaleX and ScaleY of 12 each sprite is 24
            // units across, so the tiles abut and cover 120 by 72 units centred on the player.
            List<Vector2> offsets = new List<Vector2>();
            offsets.Add(new Vector2(0, 0));
            offsets.Add(new Vector2(0, 24));
            offsets.Add(new Vector2(0, -24));

            offsets.Add(new Vector2(24, 0));
            offsets.Add(new Vector2(24, 24));
            offsets.Add(new Vector2(24, -24));

            offsets.Add(new Vector2(48, 0));
            offsets.Add(new Vector2(48, 24));
            offsets.Add(new Vector2(48, -24));

            offsets.Add(new Vector2(-24, 0));
            offsets.Add(new Vector2(-24, 24));
            offsets.Add(new Vector2(-24, -24));

            offsets.Add(new Vector2(-48, 0));
            offsets.Add(new Vector2(-48, 24));
            offsets.Add(new Vector2(-48, -24));
            

            for (int i = 0; i < offsets.Count; i++)
            {
                Sprite s = SpriteManager.AddSprite("Content/starfeild");
                s.Texture = FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Content/starfeild");
                s.ScaleX = 12;
                s.ScaleY = 12;
                s.AttachTo(ThePlayer, false);
                s.RelativeX = offsets[i].X;
                s.RelativeY = offsets[i].Y;
                // A negative relative Z keeps the starfield behind the player as it moves.
                s.RelativeZ = -3;
                backgrounds.Add(s);
            }
        }

        public void inputStuff()
        {

            if (InputManager.Keyboard.KeyDown(Keys.Escape))
            {
                this.MoveToScreen(typeof(Menu).FullName);
            }
        }

		void CustomActivity(bool firstTimeCalled)
		{
            // Input, then movement, then collision, so collisions are resolved against this
            // frame's new positions.
            inputStuff();
            ThePlayer.Activity();
            UpdatePlanetoids();
            CollidePlayerPlanetoids();

            // The Exit cue plays on every frame that checkExit returns true.
            if (lvl.checkExit(ThePlayer.body))
                sounds.playCue("Exit");

            // Falling below Y = -30 puts the player back at (0, 30).
            if (ThePlayer.Y < -30)
            {
                ThePlayer.Y = 30;
                ThePlayer.X = 0;
            }

            if (GameIsFinished)
            {
                // Beyond the last level the end screen loads; otherwise this screen reloads and
                // CustomInitialize picks the level from Globals.level.
                if (Globals.level > Globals.LastLevel)
                {
                    this.MoveToScreen(typeof(EndScreen).FullName);
                }
                else
                {
                    this.MoveToScreen(typeof(Gamescreen).FullName);
                }
            }
		}

		void CustomDestroy()
		{
            for (int i = 0; i < lvl.planetoids.Count; i++)
            {
                lvl.planetoids[i].Destroy();
            }

            if (lvl.TheExit != null)
                lvl.TheExit.Destroy();

            ThePlayer.Destroy();

            for (int i = 0; i < backgrounds.Count; i++)
            {
                // Background sprites are not entities, so they are removed from the SpriteManager
                // directly.
                SpriteManager.RemovePositionedObject(backgrounds[i]);
            }
		}

        static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        public void UpdatePlanetoids()
        {
            for (int i = 0; i < lvl.planetoids.Count; i++)
            {
                lvl.planetoids[i].Activity();
            }
        }

        public void CollidePlayerPlanetoids()
        {
            // Landing is only tested while airborne and moving downward.
            if (!ThePlayer.grounded && ThePlayer.YVelocity < 0)
            {
                for (int i = 0; i < lvl.planetoids.Count; i++)
                {
                    // Masses 0 and 1 move only the player out of the planetoid; landing also
                    // requires overlap with the planetoid's overRec.
                    if (ThePlayer.body.CollideAgainstMove(lvl.planetoids[i].body, 0, 1) &&
                        ThePlayer.body.CollideAgainst(lvl.planetoids[i].overRec))
                    {
                        // Landing stops vertical motion, turns gravity off, restores the double
                        // jump and records the planetoid so walking off it can be detected.
                        ThePlayer.ZVelocity = 0;
                        ThePlayer.lastPlanetoid = lvl.planetoids[i];
                        ThePlayer.grounded = true;
                        ThePlayer.doubleJump = true;
                        ThePlayer.YAcceleration = 0;
                        ThePlayer.YVelocity = 0;
                        sounds.playCue("Land");
                    }
                }
            }

            // Solid planetoids push the player out every frame, whether grounded or not.
            for (int i = 0; i < lvl.planetoids.Count; i++)
            {
                if (lvl.planetoids[i].isSolid())
                    ThePlayer.body.CollideAgainstMove(lvl.planetoids[i].body, 0, 1);
            }

            if (ThePlayer.grounded)
            {
                // Walking off the last planetoid's top turns gravity back on.
                if (!ThePlayer.body.CollideAgainst(ThePlayer.lastPlanetoid.overRec))
                {
                    ThePlayer.grounded = false;
                    // Restoring player.Gravity lets the player fall until the next landing.
                    ThePlayer.YAcceleration = player.Gravity;
                }
            }
        }
	}
}
