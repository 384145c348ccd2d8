/*
 * Declares Win32 structures with sequential layout, so each field lies in memory in the order
 * written, which matches the native definitions.
 */
using System;
using System.Runtime.InteropServices;

// Estructuras Win32 que nombran las declaraciones de UserNative y GdiNative. Solo la forma en
// memoria; nada las usa en tiempo de ejecución.

[StructLayout(LayoutKind.Sequential)]
internal struct NativeRect
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}

[StructLayout(LayoutKind.Sequential)]
internal struct NativePoint
{
    public int X;
    public int Y;
}

[StructLayout(LayoutKind.Sequential)]
internal struct NativeSize
{
    public int Width;
    public int Height;
}

[StructLayout(LayoutKind.Sequential)]
internal struct NativeMessage
{
    /// <summary>
    /// IntPtr fields take the pointer size of the process, so these structures are larger in a
    /// 64-bit process than in a 32-bit one.
    /// </summary>
    public IntPtr hWnd;
    public int message;
    public IntPtr wParam;
    public IntPtr lParam;
    public uint time;
    public NativePoint pt;
}

[StructLayout(LayoutKind.Sequential)]
internal struct PaintStruct
{
    public IntPtr hdc;
    public int fErase;
    public NativeRect rcPaint;
    public int fRestore;
    public int fIncUpdate;
    /// <summary>
    /// ByValArray with SizeConst 32 marshals the reserved bytes inline inside the structure, not as
    /// a pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] rgbReserved;
}

[StructLayout(LayoutKind.Sequential)]
internal struct TrackMouseEventInfo
{
    /// <summary>
    /// Win32 expects cbSize to hold the size of this structure in bytes.
    /// </summary>
    public uint cbSize;
    public uint dwFlags;
    public IntPtr hWnd;
    public uint dwHoverTime;
}

/// <summary>
/// Pack = 1 keeps the four bytes together with no padding, for four bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct BlendFunction
{
    public byte BlendOp;
    public byte BlendFlags;
    public byte SourceConstantAlpha;
    public byte AlphaFormat;
}

[StructLayout(LayoutKind.Sequential)]
internal struct LOGBRUSH
{
    public uint lbStyle;
    public uint lbColor;
    public IntPtr lbHatch;
}
