// Stand-in for Telerik's RadProgressContext (Telerik.Web.UI is not available): holds the progress values the portal sets.
using System;
using System.Web;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Progress of the running operation, shown by a progress area: the operation's text, and a primary
    /// and a secondary counter with their totals and percents. Values are objects, as in Telerik.
    /// There is one context per request (kept in HttpContext.Current.Items), else one per thread.
    /// </summary>
    public class RadProgressContext
    {
        private static readonly object s_itemsKey = new object();

        [ThreadStatic]
        private static RadProgressContext t_current;

        public RadProgressContext()
        {
            CurrentOperationText = string.Empty;
        }

        /// <summary>The context of the running request, else of the running thread.</summary>
        public static RadProgressContext Current
        {
            get
            {
                HttpContext httpContext = HttpContext.Current;
                if (httpContext != null)
                {
                    RadProgressContext context = httpContext.Items[s_itemsKey] as RadProgressContext;
                    if (context == null)
                    {
                        context = new RadProgressContext();
                        httpContext.Items[s_itemsKey] = context;
                    }
                    return context;
                }

                if (t_current == null)
                    t_current = new RadProgressContext();
                return t_current;
            }
        }

        public object CurrentOperationText { get; set; }

        public object PrimaryValue { get; set; }

        public object PrimaryTotal { get; set; }

        public object PrimaryPercent { get; set; }

        public object SecondaryValue { get; set; }

        public object SecondaryTotal { get; set; }

        public object SecondaryPercent { get; set; }
    }
}

namespace Telerik.Web.UI.Upload
{
    // Imported by RadProgressContextManager.cs; nothing of it is used.
    internal static class NamespacePlaceholder { }
}
