using System.Collections.Generic;

namespace Pelnetec.Rest.Contracts
{
    /// <summary>
    /// The mapping file a client program writes beside a document it opens for live edit.
    /// </summary>
    public class LiveEditDocument
    {
        public DocumentFileItem document { get; set; }
        public RequestInfo requestInfo { get; set; }
    }

    /// <summary>
    /// The server's address and the browser session's cookies.
    /// </summary>
    public class RequestInfo
    {
        public string BaseUrl { get; set; }
        public List<CookieInfo> cookies { get; set; } = new List<CookieInfo>();
    }

    public class CookieInfo
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
