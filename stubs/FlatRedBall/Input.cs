// Stand-in for the FlatRedBall engine, written from this game's calls; not the engine itself.
using System;
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Input
{
    public static class InputManager
    {
        public static Keyboard Keyboard { get; } = new Keyboard();

        internal static void Update()
        {
            Keyboard.Update();
        }
    }

    /// <summary>
    /// The keys down this frame and the frame before, read once a frame from ReadState.
    /// </summary>
    public class Keyboard
    {
        public Func<KeyboardState> ReadState = Microsoft.Xna.Framework.Input.Keyboard.GetState;
        KeyboardState mThisFrame;
        KeyboardState mLastFrame;

        internal void Update()
        {
            mLastFrame = mThisFrame;
            mThisFrame = ReadState();
        }

        public bool KeyDown(Keys key)
        {
            return mThisFrame.IsKeyDown(key);
        }

        /// <summary>
        /// Down now, not down last frame.
        /// </summary>
        public bool KeyPushed(Keys key)
        {
            return mThisFrame.IsKeyDown(key) && !mLastFrame.IsKeyDown(key);
        }
    }
}
