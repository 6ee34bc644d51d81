using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library.Extensions
{
    /// <summary>
    /// Extension methods for Control Class
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Windows message constant to set redraw state.
        /// </summary>
        private const int WM_SETREDRAW = 11;

        /// <summary>
        /// Suspends the drawing of the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SuspendDrawing(this Control ctrl)
        {
            // Reading Handle creates the window handle if it does not exist yet. Each call must be
            // paired with ResumeDrawing or the control stays unpainted.
            SendMessage(ctrl.Handle, WM_SETREDRAW, false, 0);
        }

        /// <summary>
        /// Resumes the drawing of the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResumeDrawing(this Control ctrl)
        {
            // Redraw is turned back on first, then Refresh repaints whatever changed while drawing
            // was off.
            SendMessage(ctrl.Handle, WM_SETREDRAW, true, 0);
            ctrl.Refresh();
        }

        /// <summary>
        /// Sets the redraw state based on the isVisible state.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int flags, bool isVisible, int lParam);
    }
}
