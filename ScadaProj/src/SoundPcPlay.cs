/*
 * Carries sound notifications as DevSound records (device name, message, file path): NewEventSound
 * raises NewSound only when a handler is attached, and the flags and path are stored settings.
 */
using System;
using System.Media;

namespace ScadaProj
{
    public struct DevSound
    {
        public string NameDev { get; set; }
        public string Message { get; set; }
        public string Path { get; set; }
    }
    public class SoundPlay
    {
        public bool LocalSound { get; set; }
        public bool AllSound { get; set; }
        public string PathAllSound { get; set; }
        public event EventHandler<DevSound> NewSound;
        public void NewEventSound(DevSound sound)
        {
            if (NewSound != null) NewSound(this, sound);
        }
    }
}
