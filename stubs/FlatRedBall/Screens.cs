// Stand-in for the FlatRedBall engine, written from this game's calls; not the engine itself.
using System;

namespace FlatRedBall.Screens
{
    public class Screen
    {
        public Screen(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }

        public string ContentManagerName { get; private set; }
        public bool IsActivityFinished { get; set; }

        /// <summary>
        /// The full type name of the screen that follows this one.
        /// </summary>
        public string NextScreen { get; set; }

        /// <summary>
        /// Nothing pauses a screen here.
        /// </summary>
        public bool IsPaused
        {
            get { return false; }
        }

        public virtual void Initialize(bool addToManagers)
        {
        }

        public virtual void AddToManagers()
        {
        }

        public virtual void Activity(bool firstTimeCalled)
        {
        }

        public virtual void Destroy()
        {
        }

        public void MoveToScreen(string screenType)
        {
            NextScreen = screenType;
            IsActivityFinished = true;
        }
    }

    /// <summary>
    /// Runs one screen at a time; a finished screen is destroyed and the one it names comes in.
    /// </summary>
    public static class ScreenManager
    {
        static bool mFirstTimeCalled;

        public static Screen CurrentScreen { get; private set; }

        public static void Start(Type screenType)
        {
            CurrentScreen = (Screen)Activator.CreateInstance(screenType);
            CurrentScreen.Initialize(true);
            mFirstTimeCalled = true;
        }

        public static void Activity()
        {
            CurrentScreen.Activity(mFirstTimeCalled);
            mFirstTimeCalled = false;
            if (CurrentScreen.IsActivityFinished)
            {
                string nextScreen = CurrentScreen.NextScreen;
                CurrentScreen.Destroy();
                Start(Type.GetType(nextScreen));
            }
        }
    }
}
