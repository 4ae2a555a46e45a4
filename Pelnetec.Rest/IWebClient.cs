/*
 * Defines the lock results returned by server calls and the HTTP transport a proxy relies on. The
 * transport can post form values or a stream, get a resource and upload a file, each with the
 * cookies to send.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

namespace Pelnetec.Rest
{
    public enum LockResponse
    {
        StatusUnlocked,
        StatusLocked,
        Ok,
        LockedByAnother,
        LockedByYou,
        AlreadyUnlocked
    }

    /// <summary>
    /// Inside the Pelnetec.Rest namespace, the name Func resolves to these delegates rather than to
    /// System.Func.
    /// </summary>
    public delegate T Func<T>();
    public delegate T2 Func<T1, T2>(T1 t1);
    public delegate T3 Func<T1, T2, T3>(T1 t1, T2 t2);


    public interface IWebClient
    {

        Stream Post(string uri, Dictionary<string, string> values, CookieCollection cookies);
        Stream Post(string uri, CookieCollection cookies, Stream data);
        Stream Get(string uri, CookieCollection cookies);
        Action<int> ProgressCallback { get; set; }

        string UploadFile(string uri, string fileName,  CookieCollection cookies);
    }





}
