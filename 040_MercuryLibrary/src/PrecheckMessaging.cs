/*
 * Declares a NativeWindow-based channel for Win32 window messaging around a precheck review. It
 * holds the WM_COPYDATA constant, the SendMessage and RegisterWindowMessage imports, a static
 * instance field, and the RunReview and SaveCloseRequested events, which private helpers raise.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Eldefen.Mercury;

namespace Mercury.Library
{
    public class PrecheckMessaging : NativeWindow
    {
        /// <summary>
        /// WM_COPYDATA is the Win32 message for passing a block of data to another window.
        /// </summary>
        const int WM_COPYDATA = 0x004A;

        [DllImport("user32.dll", EntryPoint="SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern uint RegisterWindowMessage(string lpString);

        static PrecheckMessaging instance;

        public event EventHandler RunReview;
        public event EventHandler SaveCloseRequested;

        public static PrecheckMessaging GetInstance()
        {
            return null;
        }

        /// <summary>
        /// Raises RunReview with empty EventArgs only when a handler is attached;
        /// OnSaveCloseRequested does the same for its own event.
        /// </summary>
        void OnRunReview()
        {
            if (RunReview != null)
            {
                RunReview(this, new EventArgs());
            }
        }

        void OnSaveCloseRequested()
        {
            if (SaveCloseRequested != null)
            {
                SaveCloseRequested(this, new EventArgs());
            }
        }

        public PrecheckMessaging()
        {
        }

        public static IntPtr IntPtrAlloc<T>(T param)
        {
            return IntPtr.Zero;
        }

        public static void IntPtrFree(IntPtr preAllocated)
        {
        }

        public void SendMessage(PrecheckMessageType MessageType, string ReportID, IntPtr TargetWindow, string Data)
        {
        }

        static IntPtr SendMessageExternal(IntPtr handle, string data)
        {
            return IntPtr.Zero;
        }

        protected override void WndProc(ref Message m)
        {
        }
    }
}
