using System;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Security.Principal;

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : System.Web.HttpApplication
    {
        private static bool __initialized;

        /// <summary>
        /// This runs after the handler is chosen, so CurrentHandler is set, and before any output
        /// is written, so the filter covers the whole body.
        /// </summary>
        private void Application_PreRequestHandlerExecute(Object sender, EventArgs e)
        {
            // cast the sender to a HttpApplication object
            HttpApplication app = sender as HttpApplication;

            // get the encoding type
            string accept_encoding = app.Request.Headers["Accept-Encoding"];

            // get the current response filter
            Stream prev_uncompressed_stream = app.Response.Filter;

            // if not a page or an AJAX request, just return.
            if (!(app.Context.CurrentHandler is Page) || (app.Request["HTTP_X_MICROSOFTAJAX"] != null))
            {
                // AJAX partial postbacks, marked by the X-MicrosoftAjax header, are sent
                // uncompressed.
                return;
            }

            // if zipping isn't supported, the string will be empty or null
            if (String.IsNullOrEmpty(accept_encoding))
            {
                // Without an Accept-Encoding header the response stays uncompressed.
                return;
            }

            // convert the encoding to all lower case to simplify the following comparisons
            accept_encoding = accept_encoding.ToLower();

            // if deflate is supported, deflate the response
            // if the browser accepts any encoding, use the deflate zip algorithmn
            if (accept_encoding.Contains("deflate") || accept_encoding == "*")
            {
                // set it to the deflate stream
                // the using does not work properly,
                // the response gets closed prematurely and the output gets lost
                app.Response.Filter = new DeflateStream(prev_uncompressed_stream,
                    CompressionMode.Compress);

                // mark the content as zipped
                app.Response.AppendHeader("Content-Encoding", "deflate");
            }
            // gzip is supported
            else if (accept_encoding.Contains("gzip"))
            {
                // set it to the gzip stream
                // the using does not work properly,
                // the response gets closed prematurely and the output gets lost
                app.Response.Filter = new GZipStream(prev_uncompressed_stream,
                    CompressionMode.Compress);

                // mark the content as zipped
                app.Response.AppendHeader("Content-Encoding", "gzip");
            }
            // no zipping supported, return the original response
        }

        private void Application_Start(object sender, EventArgs e) {}
        private void Application_End(object sender, EventArgs e) {}
        private void Application_Error(object sender, EventArgs e)
        {
            // the error page is sent with the headers cleared, Content-Encoding among them,
            // so the compression filter must go too
            HttpApplication app = sender as HttpApplication;
            if (app.Response.Filter is DeflateStream || app.Response.Filter is GZipStream)
                app.Response.Filter = null;
        }
        private void Session_Start(object sender, EventArgs e) {}
        private void Session_End(object sender, EventArgs e) {}

        private void Application_AuthenticateRequest(object sender, EventArgs e) 
        {
            // The stored login name must be at least nine characters. The first nine become the
            // user's only role and the rest become the user name, so a nine-character prefix
            // followed by a five-character name gives a five-character User.Identity.Name.
            if (HttpContext.Current.User != null)
            {
                // Separate user's role & username from Identity.Name
                string userRoles = User.Identity.Name.Substring(0, 9),
                    userName = User.Identity.Name.Substring(9);

                // Automatically Access User.Identity.Name and User.IsInRole
                string[] roles = new string[1];
                // The new ticket keeps the full prefixed name as its user data and runs for 60
                // minutes from now.
                FormsIdentity formsIdentity = new FormsIdentity(
                    new FormsAuthenticationTicket(1, userName, DateTime.Now,
                    DateTime.Now.AddMinutes(60), true, 
                    HttpContext.Current.User.Identity.Name,FormsAuthentication.FormsCookiePath));
                roles[0] = userRoles;
                // Replacing the principal means that later code sees the name without its prefix,
                // and IsInRole tests against that prefix.
                HttpContext.Current.User = new GenericPrincipal(formsIdentity, roles);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax()
        {
            if ((global_asax.__initialized == false))
            {
                global_asax.__initialized = true;
            }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}


namespace __ASP
{
    internal class FastObjectFactory_app_global_asax
    {
        private FastObjectFactory_app_global_asax() {}
        private static object Create_ASP_global_asax()
        {
            return new ASP.global_asax();
        }
    }
}
