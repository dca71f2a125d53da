/*
 * Plays a wave sound through the Windows PlaySound function, either from a file name or from bytes
 * held in memory. An instance fixes its source when it is built: a path, or a stream copied into a
 * byte array. Its Play overloads add the matching source flag and hand off to the static
 * Play(object, Flags), which picks the native entry point from the flags. Asynchronous playback
 * from memory reads the buffer after the call returns, so that buffer stays pinned in a static
 * handle. The handle is shared by every instance until a later memory sound starts.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace CS_Utility_Lib
{
    public class Sound
    {
        #region Native import

        [DllImport("WinMM.DLL", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern int WCE_PlaySoundFile(string szSound,
                                            IntPtr hMod,
                                            int flags);

        [DllImport("WinMM.DLL", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern int WCE_PlaySoundBytes(byte[] szSound,
                                            IntPtr hMod,
                                            int flags);

        /// <summary>
        /// Values are passed unchanged as the flags argument of PlaySound; combine them with
        /// bitwise OR.
        /// </summary>
        public enum Flags
        {
            SND_SYNC = 0,
            SND_ASYNC = 0x00000001,
            SND_NODEFAULT = 0x00000002,
            SND_MEMORY = 0x00000004,
            SND_LOOP = 0x00000008,
            SND_NOSTOP = 0x00000010,
            SND_NOWAIT = 0x00002000,
            SND_FILENAME = 0x00020000
        }

        #endregion

        /// <summary>
        /// The buffer of the last sound played from memory, pinned: an asynchronous sound is read
        /// from it after PlaySound returns.
        /// </summary>
        static GCHandle m_playingBytes;

        byte[] m_soundBytes;
        string m_fileName;
        PlayModes _PlayMode;

        public Sound(string fileName)
        {
            m_fileName = fileName;
            _PlayMode = PlayModes.File;
        }

        public Sound(Stream stream)
        {
            m_soundBytes = new byte[stream.Length];
            stream.Read(m_soundBytes, 0, (int)stream.Length);
            _PlayMode = PlayModes.Bytes;
        }

        /// <summary>
        /// Plays asynchronously, so the call returns while the sound is still playing.
        /// </summary>
        public void Play()
        {
            switch(_PlayMode)
            {
                case PlayModes.Bytes:
                    Play(Flags.SND_MEMORY | Flags.SND_ASYNC);
                    break;
                case PlayModes.File:
                    Play(Flags.SND_FILENAME | Flags.SND_ASYNC);
                    break;
            }
        }

        public void Play(Flags PlayFlags)
        {
            switch (_PlayMode)
            {
                case PlayModes.Bytes:
                    // The XOR runs only when the bit is set, so it clears SND_FILENAME and never
                    // sets it; for example SND_FILENAME | SND_ASYNC becomes SND_ASYNC | SND_MEMORY
                    // for a byte-based sound.
                    if ((PlayFlags & Flags.SND_FILENAME) == Flags.SND_FILENAME) { PlayFlags = PlayFlags ^ Flags.SND_FILENAME; }
                    Play(m_soundBytes, (PlayFlags | Flags.SND_MEMORY));
                    break;
                case PlayModes.File:
                    if ((PlayFlags & Flags.SND_MEMORY) == Flags.SND_MEMORY) { PlayFlags = PlayFlags ^ Flags.SND_MEMORY; }
                    Play(m_fileName, (PlayFlags | Flags.SND_FILENAME));
                    break;
            }
        }

        public static void Play(string FileName)
        {
            CS_Utility_Lib.Sound.Play((object)FileName, CS_Utility_Lib.Sound.Flags.SND_FILENAME | CS_Utility_Lib.Sound.Flags.SND_ASYNC);
        }

        public static void Play(Stream stream)
        {
            byte[] sndBytes = new byte[stream.Length];
            stream.Read(sndBytes, 0, (int)stream.Length);
            CS_Utility_Lib.Sound.Play(sndBytes, CS_Utility_Lib.Sound.Flags.SND_MEMORY | CS_Utility_Lib.Sound.Flags.SND_ASYNC);
        }

        public static void Play(object SoundToPlay, Flags PlayFlags)
        {
            // SND_MEMORY is tested first, so flags holding both source bits are treated as memory;
            // a stream is copied into a new array and passed back through this method with the
            // same flags.
            if ((PlayFlags & Flags.SND_MEMORY) == Flags.SND_MEMORY)
            {
                if (typeof(byte[]).IsInstanceOfType(SoundToPlay))
                {
                    // Pinned before the call; if PlaySound returns zero nothing is playing from
                    // it, so the new handle is freed and the previous one is kept.
                    GCHandle pinned = GCHandle.Alloc(SoundToPlay, GCHandleType.Pinned);
                    if (WCE_PlaySoundBytes((byte[])SoundToPlay, IntPtr.Zero, (int)PlayFlags) == 0)
                    {
                        pinned.Free();
                        return;
                    }
                    // A sound that started has stopped the one before, so that buffer is let go.
                    if (m_playingBytes.IsAllocated) m_playingBytes.Free();
                    m_playingBytes = pinned;
                    return;
                }
                else if (typeof(Stream).IsInstanceOfType(SoundToPlay))
                {
                    Stream stream = ((Stream)SoundToPlay);
                    byte[] sndBytes = new byte[stream.Length];
                    stream.Read(sndBytes, 0, (int)stream.Length);
                    Play(sndBytes, PlayFlags);
                    return;
                }
                else
                {
                    throw new Exception("Invalid sound object provided in CS_Utility_Lib.Sound.Play()");
                }
            }
            else if ((PlayFlags & Flags.SND_FILENAME) == Flags.SND_FILENAME)
            {
                // The object must be a string here, otherwise the cast throws
                // InvalidCastException.
                WCE_PlaySoundFile((string)SoundToPlay, IntPtr.Zero, (int)PlayFlags);
                return;
            }
            else
            {
                throw new Exception("Invalid Flags provided in CS_Utility_Lib.Sound.Play()");
            }
        }


        private enum PlayModes
        {
            File,
            Bytes
        }
    }
}
