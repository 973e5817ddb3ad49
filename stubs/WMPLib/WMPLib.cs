// Stand-in for WMPLib, the COM interop assembly of Windows Media Player, which does not exist
// outside Windows. It holds only the members the program calls. There is no sound device here:
// play() takes the file at URL, works out how long a WAV file lasts from its header, reports
// wmppsPlaying for that time and wmppsStopped after it; a file it cannot read stops at once.
using System;
using System.IO;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0, wmppsStopped = 1, wmppsPlaying = 3
    }

    public class WindowsMediaPlayer
    {
        private DateTime playUntil;
        private bool started;

        public WindowsMediaPlayer()
        {
            controls = new Controls(this);
            settings = new Settings();
        }

        public string URL { get; set; } = "";
        public Controls controls { get; private set; }
        public Settings settings { get; private set; }

        public WMPPlayState playState
        {
            get
            {
                if (!started) return WMPPlayState.wmppsUndefined;
                return DateTime.Now < playUntil ? WMPPlayState.wmppsPlaying : WMPPlayState.wmppsStopped;
            }
        }

        public class Controls
        {
            private readonly WindowsMediaPlayer player;
            internal Controls(WindowsMediaPlayer player) { this.player = player; }

            public void play()
            {
                player.started = true;
                player.playUntil = DateTime.Now + Duration(player.URL);
            }

            public void stop()
            {
                player.playUntil = DateTime.MinValue;
            }
        }

        public class Settings
        {
            /// <summary>
            /// Without a sound device only the setting itself is kept.
            /// </summary>
            public bool mute { get; set; }
        }

        /// <summary>
        /// Length of a PCM WAV file: the size of its "data" chunk over the byte rate of its "fmt "
        /// chunk. Zero for anything else.
        /// </summary>
        private static TimeSpan Duration(string path)
        {
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
                {
                    if (new string(r.ReadChars(4)) != "RIFF") return TimeSpan.Zero;
                    r.ReadInt32();
                    if (new string(r.ReadChars(4)) != "WAVE") return TimeSpan.Zero;
                    int byteRate = 0;
                    while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                    {
                        string id = new string(r.ReadChars(4));
                        int size = r.ReadInt32();
                        if (id == "fmt ")
                        {
                            r.ReadBytes(8);
                            byteRate = r.ReadInt32();
                            r.ReadBytes(size - 12);
                        }
                        else if (id == "data")
                            return byteRate > 0 ? TimeSpan.FromSeconds((double)size / byteRate) : TimeSpan.Zero;
                        else
                            r.ReadBytes(size);
                    }
                }
            }
            catch (Exception)
            {
            }
            return TimeSpan.Zero;
        }
    }
}
