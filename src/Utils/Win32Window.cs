using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace EmfAddin.Utils
{
    /// <summary>
    /// Wraps a raw window handle in the IWin32Window interface that Windows Forms accepts as a
    /// dialog owner.
    /// </summary>
    public class Win32Window : IWin32Window
    {
        private readonly IntPtr handle;

        public Win32Window(IntPtr handle)
        {
            this.handle = handle;
        }

        public IntPtr Handle
        {
            get { return handle; }
        }

        public static IWin32Window GetMainWindowHandle()
        {
            var mainWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
            // A process with no main window reports IntPtr.Zero, and in that case the method
            // returns null rather than a wrapper.
            return mainWindowHandle != IntPtr.Zero ? new Win32Window(mainWindowHandle) : null;
        }
    }
}
