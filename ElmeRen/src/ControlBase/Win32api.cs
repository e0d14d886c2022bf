/*
 * Declares the user32 and gdi32 calls and the structures needed to push a bitmap to a layered
 * window through UpdateLayeredWindow. Device contexts follow the usual pairing: GetDC with
 * ReleaseDC, and CreateCompatibleDC with DeleteDC. SelectObject returns the previously selected
 * object, so that object can be selected back before DeleteObject.
 */
using System;
using System.Runtime.InteropServices;

namespace ElmeRen.ControlBase
{
    /// <summary>
    /// 为实现分层窗口添加的win32函数和结构
    /// </summary>
    class Win32api
    {
        /// <summary>
        /// Values for dwFlags: COLORKEY treats crKey as the transparent colour, ALPHA applies the
        /// BLENDFUNCTION, and OPAQUE draws without blending.
        /// </summary>
        public const int ULW_COLORKEY = 0x00000001;
        public const int ULW_ALPHA = 0x00000002;
        public const int ULW_OPAQUE = 0x00000004;

        /// <summary>
        /// AC_SRC_OVER goes in BlendOp; AC_SRC_ALPHA in AlphaFormat makes the blend use the
        /// bitmap's per-pixel alpha.
        /// </summary>
        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a call that returned Bool.False
        /// or a zero handle failed.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern Bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst,
            ref Size psize, IntPtr hdcSrc, ref Point pprSrc, Int32 crKey, ref BLENDFUNCTION pblend, Int32 dwFlags);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC); 
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern Bool DeleteDC(IntPtr hdc); 
        [DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject); 
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern Bool DeleteObject(IntPtr hObject);  


        //———ULW函数参数需要的结构——

        public struct Point
        {
            public Int32 x;
            public Int32 y;
            public Point(Int32 x, Int32 y) { this.x = x; this.y = y; }
        }

        public struct Size
        {
            public Int32 cx;
            public Int32 cy;
            public Size(Int32 cx, Int32 cy) { this.cx = cx; this.cy = cy; }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ARGB
        {
            public byte Blue;
            public byte Green;
            public byte Red;
            public byte Alpha;
        }

        /// <summary>
        /// Pack = 1 keeps the four bytes contiguous, matching the native BLENDFUNCTION; a
        /// SourceConstantAlpha of 255 leaves per-pixel alpha unscaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// Mirrors the native BOOL return, where zero means failure.
        /// </summary>
        public enum Bool
        {
            False = 0,
            True = 1
        }
    }
}
