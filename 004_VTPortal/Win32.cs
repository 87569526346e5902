using System;
using System.Runtime.InteropServices;

namespace VTPortal
{
    /// <summary>
    /// The gdi32 call that Helper.CaptureControlImage copies a control's pixels with.
    /// </summary>
    public static class Win32
    {
        public enum TernaryRasterOperations : uint
        {
            /// <summary>
            /// Copies the source pixels to the destination unchanged.
            /// </summary>
            SRCCOPY = 0x00CC0020
        }

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error explain a false return.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern bool BitBlt(IntPtr hdc, int nXDest, int nYDest, int nWidth, int nHeight,
            IntPtr hdcSrc, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);
    }
}
