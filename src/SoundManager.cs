/*
 * Wraps FlatRedBall's AudioManager: MyInitialize loads the engine, wave bank and sound bank files,
 * and playCue plays cues from them by name.
 */
using FlatRedBall.Audio;


namespace LD23
{
    public class SoundManager
    {
        public void MyInitialize()
        {
            AudioManager.Initialize("Content\\Audio\\LD23.xgs", "Content\\Audio\\sfxs.xwb", "Content\\Audio\\sfxs.xsb");
        }

        public void playCue(string cue)
        {
            AudioManager.PlaySound(cue);
        }
    }
}
