/*
 * Holds a session's headers and cookies; Cookies starts as an empty collection, not null.
 */
using System.Net;

namespace Pelnetec.Rest
{
    public class WebContext
    {
        public System.Net.WebHeaderCollection Headers { get; set; }

        public CookieCollection Cookies
        {
            get { return cookies; }
            set { cookies = value; }
        }

        private CookieCollection cookies = new CookieCollection();
    }
}
