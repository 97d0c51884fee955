// Stand-in for the maker's library WpfUtils: the WPF application object and the parenting of a
// plug-in's control to the window that the host passes in.
using System;
using System.Windows.Forms;

namespace WpfUtils.Windows.Helpers
{
    public static class ApplicationHelper
    {
        public static void CreateIfNotExist()
        {
            if (System.Windows.Application.Current == null)
            {
                new System.Windows.Application();
            }
        }
    }

    public static class WindowRelator
    {
        /// <summary>
        /// The parent window is a Control, or the handle of one as an IntPtr.
        /// </summary>
        public static void SetParent(Control control, object parent_window)
        {
            var parent = parent_window as Control ?? (parent_window is IntPtr handle ? Control.FromHandle(handle) : null);
            control.Parent = parent ?? throw new ArgumentException("No window found for " + parent_window, nameof(parent_window));
        }
    }
}
