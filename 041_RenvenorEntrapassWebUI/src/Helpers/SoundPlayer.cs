/*
 * Plays the alarm sound, which is loaded from an embedded resource in a separately loaded
 * assembly. Playback loops only while IsSoundPlaying is true, because the end-of-playback handler
 * restarts it. Callers set that flag, call Play, and stop the loop by clearing the flag or by
 * calling Mute.
 */
using Plugin.SimpleAudioPlayer;
using System;
using System.IO;
using System.Reflection;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public class SoundPlayer : IDisposable
    {
        private ISimpleAudioPlayer player;

        /// <summary>
        /// Only the caller sets this flag; Play and Mute leave it unchanged.
        /// </summary>
        private bool _isSoundPlaying;
        public bool IsSoundPlaying
        {
            get { return _isSoundPlaying; }
            set { _isSoundPlaying = value; }
        }

        private event EventHandler PlaybackEnded;

        public SoundPlayer()
        {
            Stream src = GetStreamFromFile(Constants.AlarmSoundFileName);
            player = CrossSimpleAudioPlayer.Current;
            player.Volume = 100;
            player.Load(src);
            player.PlaybackEnded += Audio_PlaybackEnded;
        }

        public void ChangeVolume(int volume)
        {
            player.Volume = volume;
        }

        /// <summary>
        /// This pauses playback rather than lowering the volume, and IsSoundPlaying keeps its
        /// value.
        /// </summary>
        public void Mute()
        {
            player.Pause();
        }

        public void Play()
        {
            player.Play();
        }

        private void Audio_PlaybackEnded(object sender, EventArgs e)
        {
            // With the flag false, a single Play runs the sound once and it then stops.
            if (IsSoundPlaying)
                player.Play();
        }

        private Stream GetStreamFromFile(string filename)
        {
            // The resource name is the manifest prefix followed by the file name, so both must
            // match how the sound was embedded.
            string file = Constants.AlarmAssemblyManifestStreamName + filename;
            Assembly asm = Assembly.Load(Constants.AlarmLoadAssemblyName);
            return asm.GetManifestResourceStream(file);
        }

        public void Dispose()
        {
            // The null-conditional handles a player that was never assigned.
            player?.Dispose();
        }
    }
}
