// Stand-in for the compact framework's device-only assembly Microsoft.WindowsCE.Forms.
// Only the members the logbook uses: MessageWindow, Message and InputPanel. There is no
// device message queue and no soft keyboard here: a message window gets a handle of its own
// that nothing posts to, and the input panel only keeps its Enabled state.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public int Msg;
    }

    public class MessageWindow
    {
        private static int lastHandle = 0x1000;
        private readonly IntPtr hwnd = new IntPtr(System.Threading.Interlocked.Increment(ref lastHandle));

        public IntPtr Hwnd { get { return hwnd; } }

        protected virtual void WndProc(ref Message m)
        {
        }
    }

    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}
