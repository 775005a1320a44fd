/*
 * Adds the no-activate extended style to a window through user32 calls, so clicking it does not
 * activate it.
 */
using System;
using System.Runtime.InteropServices;

namespace FlickKeyboard_WPF
{
    /// <summary>
    /// クリックしてもアクティブにならないウィンドウ
    /// </summary>
    public static class NotActiveWindow
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_NOACTIVATE = 0x08000000;

        [DllImport("user32.dll")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        //入力先のアプリからフォーカスを奪わないようにする
        public static void SetNotActiveWindow(IntPtr hwnd)
        {
            // Reads the current extended style and ORs in the flag, keeping the existing bits;
            // hwnd must be a valid window handle.
            SetWindowLong(hwnd, GWL_EXSTYLE, GetWindowLong(hwnd, GWL_EXSTYLE) | WS_EX_NOACTIVATE);
        }
    }
}
