using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using LD23.Entities;
using LD23.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LD23.Tests
{
    /// <summary>
    /// Drives the game as Game1 does: a fixed frame step through FlatRedBallServices.Update, then
    /// ScreenManager.Activity, with the keys held fed to the keyboard each frame.
    /// </summary>
    static class Play
    {
        public const float Step = 1 / 60f;
        static readonly HashSet<Keys> held = new HashSet<Keys>();
        static TimeSpan total;

        public static void Begin(Type screen, int level = 1, bool collisionOff = true)
        {
            Reset(level, collisionOff);
            ScreenManager.Start(screen);
        }

        /// <summary>
        /// Leaves the screen before and puts the statics back to their start.
        /// </summary>
        public static void Reset(int level = 1, bool collisionOff = true)
        {
            if (ScreenManager.CurrentScreen != null)
            {
                ScreenManager.CurrentScreen.Destroy();
            }
            held.Clear();
            InputManager.Keyboard.ReadState = () => new KeyboardState(held.ToArray());
            FlatRedBallServices.Update(new GameTime(total, TimeSpan.Zero));
            Globals.level = level;
            Globals.collisionOff = collisionOff;
            Gamescreen.GameIsFinished = false;
            AudioManager.PlayedCues.Clear();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                total += TimeSpan.FromSeconds(Step);
                FlatRedBallServices.Update(new GameTime(total, TimeSpan.FromSeconds(Step)));
                ScreenManager.Activity();
            }
        }

        public static void Hold(Keys key, int frames)
        {
            held.Add(key);
            Frames(frames);
            held.Remove(key);
        }

        /// <summary>
        /// Down for one frame, then up for one.
        /// </summary>
        public static void Push(Keys key)
        {
            Hold(key, 1);
            Frames(1);
        }

        public static int Played(string cue)
        {
            return AudioManager.PlayedCues.Count(played => played == cue);
        }

        public static player Player
        {
            get { return Field<player>(ScreenManager.CurrentScreen, "ThePlayer"); }
        }

        public static Level TheLevel
        {
            get { return Field<Level>(ScreenManager.CurrentScreen, "lvl"); }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs frames until the player stands on something, at most five seconds.
        /// </summary>
        public static void UntilGrounded()
        {
            for (int i = 0; i < 300 && !Player.grounded; i++)
            {
                Frames(1);
            }
            Assert.True(Player.grounded);
        }
    }
}
