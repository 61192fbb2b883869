// Stand-in for the FlatRedBall engine's sound, a device that is not rebuilt here; the XACT banks
// are not shipped. Each cue played is written to standard output and kept.
using System;
using System.Collections.Generic;

namespace FlatRedBall.Audio
{
    public static class AudioManager
    {
        public static readonly List<string> PlayedCues = new List<string>();

        /// <summary>
        /// The banks are not shipped, so there is nothing to open.
        /// </summary>
        public static void Initialize(string settingsFile, string waveBankFile, string soundBankFile)
        {
        }

        public static void PlaySound(string cueName)
        {
            Console.WriteLine("cue: " + cueName);
            PlayedCues.Add(cueName);
        }
    }
}
