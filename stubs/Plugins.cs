// Stand-in for the broadcast host's plug-in API (namespaces Solrovan.Plugins and Solrovan.Unisex):
// the interfaces through which the host drives a plug-in's property page and window.
namespace Solrovan.Plugins
{
    public interface IPluginSite
    {
        string UniqueId { get; }
    }

    public interface IWindowPlugin
    {
        bool CanDestroyWindow();
    }

    public interface IRemoteActionWindowPlugin
    {
        void DoAction(string action_uid);
    }
}

namespace Solrovan.Unisex
{
    public interface IPropertyWnd
    {
        string PageId { get; }

        string PageName { get; }

        bool GuiToObject(object object_to_edit);

        void ObjectToGui(object object_to_edit);

        bool ValidateObject(object object_to_edit);
    }

    public interface IWindow
    {
        bool CreateChildWnd(object parent_window);

        void SetWindowPosSize(int x, int y, int cx, int cy);

        void DestroyWindow();
    }
}
