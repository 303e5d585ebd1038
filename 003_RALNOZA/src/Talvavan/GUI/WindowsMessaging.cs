/*
 * Sends Windows messages to WinForms controls and forms by calling their protected WndProc
 * directly. Messages holds the message identifiers and Params the flag and code values used with
 * them. ScrollToBottom and ScrollToTop pair WM_VSCROLL with an SB_ code and route it through
 * PostMessageToControl.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Talvavan.GUI
{
    ///
    /// Contains methods to send messages to windows
    /// 

    public class WindowsMessaging
    {

        ///
        /// Constants for use by the messages
        ///

        public class Messages
        {

            /// <summary>
            /// Win32 message identifiers, used as the Msg of the Message built in
            /// PostMessageToControl.
            /// </summary>
            public const int WM_MOUSEMOVE = 0x0200;
            public const int WM_LBUTTONDOWN = 0x0201;
            public const int WM_LBUTTONUP = 0x0202;
            public const int WM_RBUTTONDOWN = 0x0204;

            public const int WM_LBUTTONDBLCLK = 0x0203;
            public const int WM_MOUSELEAVE = 0x02A3;

            public const int WM_PAINT = 0x000F;
            public const int WM_ERASEBKGND = 0x0014;

            public const int WM_PRINT = 0x0317;
            public const int WM_HSCROLL = 0x0114;
            public const int WM_VSCROLL = 0x0115;

            public const int WM_SCROLL = 0xB5;
            public const int WM_PRINTCLIENT = 0x0318;

            public const int WM_CLOSE = 0X0010;
        }

        /// <summary>
        /// Values paired with the messages above: the PRF_ flags are distinct single bits that can
        /// be combined with OR, and the SB_ codes go in the wParam of WM_VSCROLL.
        /// </summary>
        public class Params
        {
            ///
            /// Print Window constants
            /// 

            public const long PRF_CHECKVISIBLE = 0x00000001L;
            public const long PRF_NONCLIENT = 0x00000002L;
            public const long PRF_CLIENT = 0x00000004L;
            public const long PRF_ERASEBKGND = 0x00000008L;
            public const long PRF_CHILDREN = 0x00000010L;
            public const long PRF_OWNED = 0x00000020L;


            ///
            /// Scroll bar constants
            ///

            public const int SB_TOP = 6;
            public const int SB_BOTTOM = 7;
        }


        public static void ScrollToBottom(Control scrollControl)
        {
            // WM_VSCROLL is paired with an SB_ scroll code in wParam and a zero lParam. SB_BOTTOM
            // is 7 and SB_TOP is 6.
            PostMessageToControl(scrollControl, Messages.WM_VSCROLL, new IntPtr(Params.SB_BOTTOM), new IntPtr(0));
        }

        /// <summary>
        /// Same as ScrollToBottom except for the SB_TOP code.
        /// </summary>
        public static void ScrollToTop(Control scrollControl)
        {
            PostMessageToControl(scrollControl, Messages.WM_VSCROLL, new IntPtr(Params.SB_TOP), new IntPtr(0));
        }


        ///
        /// Sends a message using reflection to control
        /// 

        public static void PostMessageToControl(Control Ctrl, int WinMessage, IntPtr wParam, IntPtr lParam)
        {
            // Reading Handle puts the control's window handle into the message; WinForms creates
            // the handle first if it does not exist yet.
            Message m = Message.Create(Ctrl.Handle, WinMessage, wParam, lParam);
            // GetType() returns the runtime type, so a derived override of WndProc is found. The
            // message is handled on the calling thread before this method returns and is not
            // queued.
            Ctrl.GetType().InvokeMember("WndProc", BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance, null, Ctrl, new object[] { m });
        }


        ///
        /// Sends a message using reflection to control
        /// 

        public static void PostMessageToControl(Form form, int WinMessage, IntPtr wParam, IntPtr lParam)
        {
            Message m = Message.Create(form.Handle, WinMessage, wParam, lParam);
            // Same steps as the Control overload; a Form argument binds here because this overload
            // is more specific.
            form.GetType().InvokeMember("WndProc", BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance, null, form, new object[] { m });
        }
    }
}
