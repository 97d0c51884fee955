/*
 * Hooks a WPF control's window source once the control is loaded, so that WM_GETDLGCODE is
 * answered with a request for arrow keys, characters and selection support.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace DJinUtils.Helpers
{
    public static class WinFormsElementHostHelper
    {
        private const uint DLGC_WANTARROWS = 0x0001;
        private const uint DLGC_WANTTAB = 0x0002;
        private const uint DLGC_WANTALLKEYS = 0x0004;
        private const uint DLGC_HASSETSEL = 0x0008; // EM_SETSEL 
        private const uint DLGC_WANTCHARS = 0x00000080;
        private const uint WM_GETDLGCODE = 0x0087;

        public static UserControl WithTextInputFix(this UserControl control)
        {
            // The hook is added on Loaded because the control has no presentation source before
            // then.
            control.Loaded += (x, y) =>
            {
                if (PresentationSource.FromVisual(control) is HwndSource source)
                {
                    source.AddHook(ChildHwndSourceHook);
                }
            };

            return control;
        }

        private static IntPtr ChildHwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_GETDLGCODE)
            {
                handled = true;
                // Setting handled stops further processing of the message, and the reply omits
                // DLGC_WANTTAB, so Tab is not requested.
                return new IntPtr(DLGC_WANTARROWS | DLGC_HASSETSEL | DLGC_WANTCHARS);
            }

            return IntPtr.Zero;
        }
    }
}
