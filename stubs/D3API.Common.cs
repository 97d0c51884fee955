// Stand-in for the maker's library D3API.Common: the plug-in base class and the exception text
// helper.
using Solrovan.Plugins;
using System;
using System.Text;

namespace D3API.Common.Plugin
{
    public abstract class BasePlugin
    {
        /// <summary>
        /// Set by the host when it loads the plug-in.
        /// </summary>
        public IPluginSite Site { get; set; }
    }
}

namespace D3API.Common.Helpers
{
    public static class ExceptionToStringExpander
    {
        public static string GetExpandedException(Exception ex)
        {
            var text = new StringBuilder();
            for (var current = ex; current != null; current = current.InnerException)
            {
                text.AppendLine($"{current.GetType().FullName}: {current.Message}");
            }
            return text.Append(ex.StackTrace).ToString();
        }
    }
}
