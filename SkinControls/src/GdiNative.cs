/*
 * Declares P/Invoke entry points into gdi32.dll for memory device contexts, brushes, rectangular
 * clip regions and pattern fills. LOGBRUSH and NativeRect are passed by reference so GDI reads or
 * fills them in place.
 */
using System;
using System.Runtime.InteropServices;
using Calmetix.PC.Controles;

internal sealed class GdiNative
{
    [DllImport("gdi32.dll", EntryPoint = "CombineRgn", CharSet = CharSet.Auto)]
    internal static extern int CombineRegion(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int combineMode);

    [DllImport("gdi32.dll", EntryPoint = "CreateBrushIndirect", CharSet = CharSet.Auto)]
    internal static extern IntPtr CreateBrushIndirect(ref LOGBRUSH brush);

    /// <summary>
    /// A DC made here must be freed with DeleteDc. Brushes or regions made by this class must be
    /// freed with DeleteObject once no DC still has them selected.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", CharSet = CharSet.Auto)]
    internal static extern IntPtr CreateCompatibleDc(IntPtr hdc);

    [DllImport("gdi32.dll", EntryPoint = "CreateRectRgnIndirect", CharSet = CharSet.Auto)]
    internal static extern IntPtr CreateRectRgnIndirect(ref NativeRect rect);

    [DllImport("gdi32.dll", EntryPoint = "DeleteDC", CharSet = CharSet.Auto)]
    internal static extern bool DeleteDc(IntPtr hdc);

    [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Auto)]
    internal static extern IntPtr DeleteObject(IntPtr hObject);

    [DllImport("gdi32.dll", EntryPoint = "GetClipBox", CharSet = CharSet.Auto)]
    internal static extern int GetClipBox(IntPtr hdc, ref NativeRect rect);

    [DllImport("gdi32.dll", EntryPoint = "PatBlt", CharSet = CharSet.Auto)]
    internal static extern bool PatBlt(IntPtr hdc, int x, int y, int width, int height, uint rasterOperation);

    [DllImport("gdi32.dll", EntryPoint = "SelectClipRgn", CharSet = CharSet.Auto)]
    internal static extern int SelectClipRegion(IntPtr hdc, IntPtr hrgn);

    /// <summary>
    /// SelectObject returns the object it replaced, which goes back into the DC before the new one
    /// is deleted.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "SelectObject", CharSet = CharSet.Auto)]
    internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr hObject);

    /// <summary>
    /// The private constructor keeps the class static-only.
    /// </summary>
    private GdiNative()
    {
    }
}
