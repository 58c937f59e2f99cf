// Stand-in for Xam.Plugin.SimpleAudioPlayer (Plugin.SimpleAudioPlayer): a sound device, not rebuilt.
// Nothing is heard: a loaded WAV sound "plays" for the length its header gives, then
// PlaybackEnded is raised; Pause keeps the position reached.
using System;
using System.IO;
using System.Threading;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer : IDisposable
    {
        event EventHandler PlaybackEnded;

        double Volume { get; set; }

        bool Load(Stream audioStream);

        void Play();

        void Pause();
    }

    public static class CrossSimpleAudioPlayer
    {
        private static readonly Lazy<ISimpleAudioPlayer> current = new Lazy<ISimpleAudioPlayer>(() => new SimpleAudioPlayer());

        public static ISimpleAudioPlayer Current => current.Value;
    }

    internal class SimpleAudioPlayer : ISimpleAudioPlayer
    {
        private readonly object sync = new object();
        private Timer timer;
        private TimeSpan duration;
        private TimeSpan position;
        private DateTime startedAt;

        public event EventHandler PlaybackEnded;

        /// <summary>
        /// Volume is only stored in this stub and changes nothing, whereas the plugin's player
        /// applies it to the sound being played.
        /// </summary>
        public double Volume { get; set; }

        /// <summary>
        /// This stub accepts only a WAV stream, reading its header just to time playback, whereas
        /// the plugin decodes the stream and plays it.
        /// </summary>
        public bool Load(Stream audioStream)
        {
            Pause();
            position = TimeSpan.Zero;
            duration = TimeSpan.Zero;
            if (audioStream == null)
            {
                return false;
            }

            var reader = new BinaryReader(audioStream);
            if (new string(reader.ReadChars(4)) != "RIFF" || reader.ReadInt32() <= 0 || new string(reader.ReadChars(4)) != "WAVE")
            {
                return false;
            }

            int byteRate = 0;
            while (audioStream.Position + 8 <= audioStream.Length)
            {
                var chunk = new string(reader.ReadChars(4));
                int size = reader.ReadInt32();
                if (chunk == "fmt ")
                {
                    reader.ReadBytes(8);
                    byteRate = reader.ReadInt32();
                    reader.ReadBytes(size - 12);
                }
                else if (chunk == "data")
                {
                    duration = byteRate > 0 ? TimeSpan.FromSeconds((double)size / byteRate) : TimeSpan.Zero;
                    return byteRate > 0;
                }
                else
                {
                    reader.ReadBytes(size);
                }
            }

            return false;
        }

        public void Play()
        {
            lock (sync)
            {
                if (timer != null)
                {
                    return;
                }

                if (position >= duration)
                {
                    position = TimeSpan.Zero;
                }

                startedAt = DateTime.UtcNow;
                timer = new Timer(_ => End(), null, duration - position, Timeout.InfiniteTimeSpan);
            }
        }

        public void Pause()
        {
            lock (sync)
            {
                if (timer == null)
                {
                    return;
                }

                timer.Dispose();
                timer = null;
                position += DateTime.UtcNow - startedAt;
            }
        }

        public void Dispose()
        {
            Pause();
        }

        private void End()
        {
            lock (sync)
            {
                timer?.Dispose();
                timer = null;
                position = duration;
            }

            PlaybackEnded?.Invoke(this, EventArgs.Empty);
        }
    }
}
