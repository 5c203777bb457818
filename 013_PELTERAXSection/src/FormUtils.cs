/*
 * Bridges raw native window handles and WinForms: one method wraps a handle as an owner object,
 * the other centres a child window over a parent through user32 calls. The methods share no state
 * and need no call order.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    public class FormUtils
    {
        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, ref Rectangle lpRect);
        [DllImport("user32.dll")]
        private static extern int MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        public static IWin32Window GetWindowFromHandle(IntPtr handle)
        {
            IWin32Window win32Window = null;
            // A handle of zero is no parent window: no owner (Show(null) shows the form unowned).
            if (handle == IntPtr.Zero) { return win32Window; }

            try
            {
                NativeWindow nativeWindow = new NativeWindow();
                nativeWindow.AssignHandle(handle);
                win32Window = nativeWindow;
            }
            finally
            {
                handle = IntPtr.Zero;
            }

            return win32Window;
        }

        public static void CenterParent(IntPtr parent, IntPtr hChildWnd)
        {
            // No parent window (a handle of zero): nothing to centre on, and no user32 under Mono.
            if (parent == IntPtr.Zero) { return; }
            // Win32 fills its RECT as left, top, right, bottom, which lands in X, Y, Width, Height
            // here, so Width holds the right edge and Height the bottom.
            Rectangle lpRect1 = new Rectangle(0, 0, 0, 0);
            GetWindowRect(hChildWnd, ref lpRect1);
            // Example: child RECT (100,50,500,350) gives width 400 and height 300.
            int width = lpRect1.Width - lpRect1.X;
            int height = lpRect1.Height - lpRect1.Y;
            Rectangle lpRect2 = new Rectangle(0, 0, 0, 0);
            GetWindowRect(parent, ref lpRect2);
            Point point = new Point(0, 0);
            // A parent of (0,0,1000,800) gives centre (500,400), so the child moves to (300,250).
            point.X = lpRect2.X + (lpRect2.Width - lpRect2.X) / 2;
            point.Y = lpRect2.Y + (lpRect2.Height - lpRect2.Y) / 2;
            Point pNew = new Point(0, 0);
            pNew.X = point.X - width / 2;
            pNew.Y = point.Y - height / 2;
            // Only the left and top are clamped at zero.
            pNew.X = pNew.X < 0 ? 0 : pNew.X;
            pNew.Y = pNew.Y < 0 ? 0 : pNew.Y;
            // The child keeps its size and is not repainted at once.
            FormUtils.MoveWindow(hChildWnd, pNew.X, pNew.Y, width, height, false);
        }
    }
}
