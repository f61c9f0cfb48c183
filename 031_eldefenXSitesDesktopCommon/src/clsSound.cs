using System;
using System.Timers;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace eldefen.XSitesDesktop.Common
{
    public static class clsSound
    {
        #region Attributes & Fields
        
        //Flags for PlaySound Windows API function
        //See http://msdn.microsoft.com/library/default.asp?url=/library/en-us/multimed/htm/_win32_play_sound.asp?frame=true
        private enum Flags
        {
            /// <summary>
            /// The values are combined with bitwise OR in the call to PlaySound.
            /// </summary>
            SND_SYNC = 0x0000,		//play synchronously (default)
            SND_ASYNC = 0x0001,		//play asynchronously
            SND_NODEFAULT = 0x0002,	//silence (!default) if sound not found
            SND_MEMORY = 0x0004,		//pszSound points to a memory file
            SND_LOOP = 0x0008,		//loop the sound until next sndPlaySound
            SND_NOSTOP = 0x0010,		//don't stop any currently playing sound
            SND_NOWAIT = 0x00002000,	//don't wait if the driver is busy
            SND_ALIAS = 0x00010000,	//name is a registry alias
            /// <summary>
            /// Contains the SND_ALIAS bit, so test for it against the full value, not with a
            /// single-bit check.
            /// </summary>
            SND_ALIAS_ID = 0x00110000, //alias is a predefined ID
            SND_FILENAME = 0x00020000, //name is file name
            /// <summary>
            /// Contains the SND_MEMORY bit 0x0004, so a check for SND_MEMORY alone also matches
            /// this value.
            /// </summary>
            SND_RESOURCE = 0x00040004  //name is resource name or atom
        }
        
        #endregion

        #region Windows APIs

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why PlaySound returned false.
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true)]
        static extern bool PlaySound(string pszSound, UIntPtr hmod, UInt32 fdwSound);

        #endregion

        #region Methods
        /// <summary>
        /// Play a sound
        /// </summary>
        /// <param name="fileName">Should be a .wav file</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Play(string fileName) { }
        #endregion
    }
}
