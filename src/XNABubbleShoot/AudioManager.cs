using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace XNABubbleShoot
{
    /// <summary>
    /// Sound effects and music, one .wav file each: Content/Sounds/&lt;key&gt;.wav and
    /// Content/Music/&lt;name&gt;.wav, read through TitleContainer because ContentManager loads no
    /// raw .wav. Sounds are silent while MainPage.settingArray[0] is not 0, music while [1] is not 0.
    /// </summary>
    public static class AudioManager
    {
        static Dictionary<string, SoundEffect> sounds = new Dictionary<string, SoundEffect>();
        static Dictionary<string, SoundEffect> music = new Dictionary<string, SoundEffect>();
        static SoundEffectInstance playingMusic;

        public static void LoadSounds(ContentManager content)
        {
            Load(sounds, "Sounds");
        }

        public static void LoadMusic(ContentManager content)
        {
            Load(music, "Music");
        }

        /// <summary>
        /// Start and SplashScreen both load, so files already loaded are kept as they are.
        /// </summary>
        static void Load(Dictionary<string, SoundEffect> effects, string folder)
        {
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Content", folder), "*.wav"))
            {
                string key = Path.GetFileNameWithoutExtension(file);
                if (effects.ContainsKey(key))
                    continue;
                using (Stream stream = TitleContainer.OpenStream("Content/" + folder + "/" + key + ".wav"))
                {
                    effects[key] = SoundEffect.FromStream(stream);
                }
            }
        }

        /// <summary>
        /// Returns whether the sound started; an unknown key plays nothing.
        /// </summary>
        public static bool PlaySound(string key)
        {
            SoundEffect effect;
            if (MainPage.settingArray[0] != 0 || !sounds.TryGetValue(key, out effect))
                return false;
            return effect.Play();
        }

        /// <summary>
        /// Stops the music playing and starts this one, unless music is off.
        /// </summary>
        public static void PlayMusic(string name, bool loop)
        {
            if (playingMusic != null)
            {
                playingMusic.Stop();
                playingMusic.Dispose();
                playingMusic = null;
            }
            SoundEffect effect;
            if (MainPage.settingArray[1] != 0 || !music.TryGetValue(name, out effect))
                return;
            playingMusic = effect.CreateInstance();
            playingMusic.IsLooped = loop;
            playingMusic.Play();
        }
    }
}
