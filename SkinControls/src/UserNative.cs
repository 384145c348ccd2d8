/*
 * Declares P/Invoke entry points into user32.dll for painting, message pumping, mouse capture and
 * tracking, caret and focus, window geometry and layered-window updates. Structures such as
 * NativeRect, NativePoint, NativeMessage and PaintStruct go by reference, so Windows reads or
 * fills the caller's own variable.
 */
using System;
using System.Runtime.InteropServices;

internal sealed class UserNative
{
    [DllImport("User32.dll", EntryPoint = "AnimateWindow", CharSet = CharSet.Auto)]
    internal static extern bool AnimateWindow(IntPtr hWnd, uint time, uint flags);

    /// <summary>
    /// Every BeginPaint must be matched by EndPaint with the same PaintStruct, or the update region
    /// stays invalid and the window keeps getting paint messages.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "BeginPaint", CharSet = CharSet.Auto)]
    internal static extern IntPtr BeginPaint(IntPtr hWnd, ref PaintStruct paintStruct);

    [DllImport("User32.dll", EntryPoint = "ClientToScreen", CharSet = CharSet.Auto)]
    internal static extern bool ClientToScreen(IntPtr hWnd, ref NativePoint point);

    [DllImport("User32.dll", EntryPoint = "DispatchMessage", CharSet = CharSet.Auto)]
    internal static extern bool DispatchMessage(ref NativeMessage message);

    [DllImport("User32.dll", EntryPoint = "DrawFocusRect", CharSet = CharSet.Auto)]
    internal static extern bool DrawFocusRect(IntPtr hdc, ref NativeRect rect);

    [DllImport("User32.dll", EntryPoint = "EndPaint", CharSet = CharSet.Auto)]
    internal static extern bool EndPaint(IntPtr hWnd, ref PaintStruct paintStruct);

    /// <summary>
    /// Each DC taken with GetDC must be handed back with ReleaseDC for the same window; unlike a DC
    /// from CreateCompatibleDc, it is not deleted.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "GetDC", CharSet = CharSet.Auto)]
    internal static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("User32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
    internal static extern IntPtr GetFocus();

    /// <summary>
    /// The high bit (0x8000) of the result is set while the key is down, and the low bit reflects
    /// the toggle state of keys such as Caps Lock.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "GetKeyState", CharSet = CharSet.Auto)]
    internal static extern ushort GetKeyState(int virtualKey);

    /// <summary>
    /// GetMessage blocks until a message arrives and returns zero on WM_QUIT, which shows here as
    /// false. A loop passes each message on through TranslateMessage and then DispatchMessage, and
    /// hWnd zero takes messages for any window of the thread.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "GetMessage", CharSet = CharSet.Auto)]
    internal static extern bool GetMessage(ref NativeMessage message, int hWnd, uint filterMin, uint filterMax);

    [DllImport("User32.dll", EntryPoint = "GetParent", CharSet = CharSet.Auto)]
    internal static extern IntPtr GetParent(IntPtr hWnd);

    /// <summary>
    /// ExactSpelling makes the runtime bind to this exact export name without trying an A or W
    /// suffix, which these functions do not have.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetClientRect", ExactSpelling = true, CharSet = CharSet.Auto)]
    public static extern bool GetClientRect(IntPtr hWnd, [In] [Out] ref NativeRect rect);

    /// <summary>
    /// GetWindowLong and SetWindowLong read and write 32-bit window data, such as styles, at the
    /// given index; SetWindowLong returns the previous value.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
    internal static extern int GetWindowLong(IntPtr hWnd, int index);

    [DllImport("User32.dll", EntryPoint = "GetWindow", CharSet = CharSet.Auto)]
    internal static extern IntPtr GetWindow(IntPtr hWnd, int command);

    [DllImport("User32.dll", EntryPoint = "GetWindowRect", CharSet = CharSet.Auto)]
    internal static extern bool GetWindowRect(IntPtr hWnd, ref NativeRect rect);

    [DllImport("User32.dll", EntryPoint = "HideCaret", CharSet = CharSet.Auto)]
    internal static extern bool HideCaret(IntPtr hWnd);

    [DllImport("User32.dll", EntryPoint = "InvalidateRect", CharSet = CharSet.Auto)]
    internal static extern bool InvalidateRect(IntPtr hWnd, ref NativeRect rect, bool erase);

    [DllImport("User32.dll", EntryPoint = "LoadCursor", CharSet = CharSet.Auto)]
    internal static extern IntPtr LoadCursor(IntPtr hInstance, uint cursor);

    [DllImport("user32.dll", EntryPoint = "MapWindowPoints", ExactSpelling = true, CharSet = CharSet.Auto)]
    public static extern int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, [In] [Out] ref NativeRect rect, int pointCount);

    [DllImport("User32.dll", EntryPoint = "MoveWindow", CharSet = CharSet.Auto)]
    internal static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

    /// <summary>
    /// Unlike GetMessage, PeekMessage returns at once and removeFlags decides whether the message
    /// leaves the queue; WaitMessage can then block until new input arrives.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "PeekMessage", CharSet = CharSet.Auto)]
    internal static extern bool PeekMessage(ref NativeMessage message, int hWnd, uint filterMin, uint filterMax, uint removeFlags);

    /// <summary>
    /// PostMessage queues the message and returns at once, while SendMessage waits for the target
    /// window procedure and returns its result.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
    internal static extern bool PostMessage(IntPtr hWnd, int message, uint wParam, uint lParam);

    [DllImport("User32.dll", EntryPoint = "ReleaseCapture", CharSet = CharSet.Auto)]
    internal static extern bool ReleaseCapture();

    [DllImport("User32.dll", EntryPoint = "ReleaseDC", CharSet = CharSet.Auto)]
    internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);

    [DllImport("User32.dll", EntryPoint = "ScreenToClient", CharSet = CharSet.Auto)]
    internal static extern bool ScreenToClient(IntPtr hWnd, ref NativePoint point);

    [DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    internal static extern uint SendMessage(IntPtr hWnd, int message, uint wParam, uint lParam);

    [DllImport("User32.dll", EntryPoint = "SetCursor", CharSet = CharSet.Auto)]
    internal static extern IntPtr SetCursor(IntPtr hCursor);

    [DllImport("User32.dll", EntryPoint = "SetFocus", CharSet = CharSet.Auto)]
    internal static extern IntPtr SetFocus(IntPtr hWnd);

    [DllImport("User32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
    internal static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);

    [DllImport("User32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
    internal static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, uint flags);

    /// <summary>
    /// After a successful SetWindowRgn the system owns hRgn, so the caller must not delete it.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "SetWindowRgn", CharSet = CharSet.Auto)]
    internal static extern bool SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool redraw);

    [DllImport("User32.dll", EntryPoint = "ShowCaret", CharSet = CharSet.Auto)]
    internal static extern bool ShowCaret(IntPtr hWnd);

    /// <summary>
    /// SetCapture routes all mouse input to hWnd until ReleaseCapture is called.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "SetCapture", CharSet = CharSet.Auto)]
    internal static extern bool SetCapture(IntPtr hWnd);

    [DllImport("User32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto)]
    internal static extern int ShowWindow(IntPtr hWnd, short showCommand);

    [DllImport("User32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto)]
    internal static extern bool SystemParametersInfo(uint action, uint param, ref int value, uint winIni);

    [DllImport("User32.dll", EntryPoint = "TrackMouseEvent", CharSet = CharSet.Auto)]
    internal static extern bool TrackMouseEvent(ref TrackMouseEventInfo eventTrack);

    [DllImport("User32.dll", EntryPoint = "TranslateMessage", CharSet = CharSet.Auto)]
    internal static extern bool TranslateMessage(ref NativeMessage message);

    /// <summary>
    /// Needs a window with the layered extended style. It copies the bitmap selected in hdcSrc,
    /// starting at source, to the window at destination with the given size, mixing it as
    /// BlendFunction describes.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "UpdateLayeredWindow", CharSet = CharSet.Auto)]
    internal static extern bool UpdateLayeredWindow(IntPtr hWnd, IntPtr hdcDst, ref NativePoint destination, ref NativeSize size, IntPtr hdcSrc, ref NativePoint source, int colorKey, ref BlendFunction blend, int flags);

    [DllImport("User32.dll", EntryPoint = "UpdateWindow", CharSet = CharSet.Auto)]
    internal static extern bool UpdateWindow(IntPtr hWnd);

    [DllImport("User32.dll", EntryPoint = "WaitMessage", CharSet = CharSet.Auto)]
    internal static extern bool WaitMessage();

    /// <summary>
    /// Grows a client rectangle in place into the window rectangle that the given styles and menu
    /// need.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "AdjustWindowRectEx", ExactSpelling = true, CharSet = CharSet.Auto)]
    public static extern bool AdjustWindowRectEx(ref NativeRect rect, int style, bool hasMenu, int exStyle);

    private UserNative()
    {
    }
}
