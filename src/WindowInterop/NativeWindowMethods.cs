/*
 * Declares Win32 structures and P/Invoke entry points from user32 and gdi32 for reading window
 * geometry and class names, stepping to related windows, obtaining device contexts, and moving,
 * invalidating or validating windows; it holds no state and adds no logic of its own.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowInterop
{
    class NativeWindowMethods
    {
        public struct NativeRect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }


        [StructLayout(LayoutKind.Sequential)]
        public struct NativeWindowInfo
        {
            public IntPtr Handle;
            public IntPtr ParentHandle;

            public int Style;
            public int ExStyle;
            public int Status;
            public int BorderWidth;

            public uint Flags;
        }

        public struct WindowGeometry
        {
            public NativeRect Bounds;
            public NativeWindowInfo Info;
        }

        /// <summary>
        /// System.Drawing.Rectangle is filled field by field as left, top, right, bottom, so after
        /// the call Width and Height hold the right and bottom screen coordinates rather than
        /// sizes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowRect", CharSet = CharSet.Auto)]
        internal static extern bool GetWindowRect(IntPtr hWnd, [In, Out] ref Rectangle rect);

        /// <summary>
        /// A device context from GetWindowDC has to be given back through ReleaseDC with the same
        /// window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowDC", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC", CharSet = CharSet.Auto)]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("Gdi32.dll", EntryPoint = "CreateCompatibleDC", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        /// <summary>
        /// The buffer length is passed as maxCount; the return is the number of characters copied,
        /// excluding the terminating null, and zero on failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
        public static extern int GetClassName(IntPtr hWnd, char[] className, int maxCount);

        [DllImport("user32.dll", EntryPoint = "GetWindow", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindow(IntPtr hWnd, int command);

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible", CharSet = CharSet.Auto)]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32", EntryPoint = "GetClientRect", CharSet = CharSet.Auto)]
        public static extern int GetClientRect(IntPtr hWnd, ref NativeRect rect);

        /// <summary>
        /// Client coordinates start at zero, so Width and Height of the filled Rectangle equal the
        /// client area's width and height.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetClientRect", CharSet = CharSet.Auto)]
        public static extern int GetClientRect(IntPtr hWnd, [In, Out] ref Rectangle rect);

        /// <summary>
        /// Here width and height are sizes, unlike the right and bottom values that the rect calls
        /// write.
        /// </summary>
        [DllImport("user32", EntryPoint = "MoveWindow", CharSet = CharSet.Auto)]
        public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        [DllImport("user32", EntryPoint = "UpdateWindow", CharSet = CharSet.Auto)]
        public static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32", EntryPoint = "InvalidateRect", CharSet = CharSet.Auto)]
        public static extern bool InvalidateRect(IntPtr hWnd, ref Rectangle rect, bool erase);

        [DllImport("user32", EntryPoint = "ValidateRect", CharSet = CharSet.Auto)]
        public static extern bool ValidateRect(IntPtr hWnd, ref Rectangle rect);

    }
}
