/*
 * Hosts a WPF view inside a WinForms control so a host can embed it as a child of a parent window
 * it supplies. A subclass provides a view factory and a view-model factory. CreateChildWnd builds
 * both, binds the view model as the view's DataContext, wraps the view in an ElementHost and
 * reparents it. SetWindowPosSize then positions the control, and DestroyWindow disposes both
 * objects. CreateChildWnd refuses to run while either field is still set.
 */
using Solrovan.Plugins;
using Solrovan.Sys;
using Solrovan.Unisex;
using DJinUtils.Helpers;
using D3API.Common.Plugin;
using D3API.Common.Helpers;
using System;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using WpfUtils.Windows.Helpers;
using System.Drawing;
using System.Windows;
using System.ComponentModel.Design;
using Control = System.Windows.Forms.Control;
using UserControl = System.Windows.Controls.UserControl;
using System.Windows.Media.TextFormatting;
using System.Runtime.CompilerServices;

namespace DJinUtils
{
    public abstract class BaseWpfPlugin : BasePlugin, IPropertyWnd, IWindow, IWindowPlugin, IRemoteActionWindowPlugin
    {
        /// <summary>
        /// Used as the log source id for every message this class writes.
        /// </summary>
        private readonly string _componentID;

        private readonly string _componentTitle;

        /// <summary>
        /// Created for each child window by ViewModelFactory and disposed by DestroyWindow; it is
        /// null when no window exists.
        /// </summary>
        protected IDisposable _wpfViewModel;
        private Control _winformsControl;

        protected BaseWpfPlugin(string component_id, string component_title)
        {
            _componentID = component_id ?? throw new ArgumentNullException(nameof(component_id));
            _componentTitle = component_title ?? throw new ArgumentNullException(nameof(component_title));
            ApplicationHelper.CreateIfNotExist();
            DebugLog.Register(_componentID, component_title, true);
        }

        /// <summary>
        /// Falls back to a fixed id when no site is attached yet.
        /// </summary>
        public string PageId => Site?.UniqueId ?? "ImagePaneID";

        protected abstract Func<UserControl> ViewFactory { get; }

        protected abstract Func<IPluginSite, IDisposable> ViewModelFactory { get; }

        public string PageName => "TestPageName";

        public virtual bool CreateChildWnd(object parent_window)
        {
            // A second create without DestroyWindow in between tears down both objects and returns
            // false, so only the call after that builds a fresh window.
            if(_winformsControl != null || _wpfViewModel != null)
            {
                WriteLog(_componentID + ": winforms control or view model not closed before created new wpf control", EVT_LOG_TYPE.LT_ERROR);
                DestroyWindow();
                return false;
            }

            var wpf_element = ViewFactory().WithTextInputFix();
            _wpfViewModel = ViewModelFactory(Site);
            wpf_element.DataContext = _wpfViewModel;

            var elementHost = new ElementHost
            {
                Dock = DockStyle.Fill,
                Child = wpf_element
            };

            // The ElementHost sits inside a plain Control, and that outer Control is what gets
            // reparented, moved, sized and disposed.
            _winformsControl = new Control();
            _winformsControl.Controls.Add(elementHost);

            try
            {
                WindowRelator.SetParent(_winformsControl, parent_window);
            }
            catch (Exception ex)
            {
                var expanded_ex = ExceptionToStringExpander.GetExpandedException(ex);
                var error = _componentTitle + ": Can not set parent to child window";
                WriteLog(error + expanded_ex, EVT_LOG_TYPE.LT_EXCEPTION);
                // On failure the control and view model stay assigned until DestroyWindow runs.
                return false;
            }
            return true;
        }

        public void SetWindowPosSize(int x, int y, int cx, int cy)
        {
            if (_winformsControl == null)
            {
                WriteLog(_componentID + ": winforms control not created before set size", EVT_LOG_TYPE.LT_ERROR);
                return;
            }
            _winformsControl.Location = new System.Drawing.Point(x, y);
            _winformsControl.Size = new System.Drawing.Size(cx, cy);
        }

        public void DestroyWindow()
        {
            // The view model is disposed before its control; repeated calls find both null and do
            // nothing.
            _wpfViewModel?.Dispose();
            _wpfViewModel = null;
            _winformsControl?.Dispose();
            _winformsControl = null;
        }

        public virtual bool GuiToObject(object object_to_edit)
        {
            return true;
        }

        public virtual void ObjectToGui(object object_to_edit)
        {
        }

        public virtual bool ValidateObject(object object_to_edit)
        {
            return true;
        }

        public virtual bool CanDestroyWindow() => true;

        /// <summary>
        /// CallerMemberName fills caller with the calling method's name, so each log entry shows
        /// which method reported it.
        /// </summary>
        private void WriteLog(string message, EVT_LOG_TYPE type = EVT_LOG_TYPE.LT_ERROR, [CallerMemberName] string caller = null)
        {
            DebugLog.DoDbgLog(_componentID, caller, message, type);
        }

        public virtual void DoAction(string action_uid)
        {
        }
    }
}
