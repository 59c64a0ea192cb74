// Stand-in for XNA 3.1's four-argument SoundEffect.Play, which MonoGame lacks. It hands on to
// MonoGame: a SoundEffectInstance with those values, played. Disposing the SoundEffect stops it.
namespace Microsoft.Xna.Framework.Audio
{
    public static class SoundEffectExtensions
    {
        /// <summary>
        /// Plays the sound at that volume, pitch and pan, looped where loop is true.
        /// </summary>
        public static SoundEffectInstance Play(this SoundEffect soundEffect, float volume, float pitch,
                                               float pan, bool loop)
        {
            SoundEffectInstance instance = soundEffect.CreateInstance();
            instance.Volume = volume;
            instance.Pitch = pitch;
            instance.Pan = pan;
            instance.IsLooped = loop;
            instance.Play();
            return instance;
        }
    }
}
