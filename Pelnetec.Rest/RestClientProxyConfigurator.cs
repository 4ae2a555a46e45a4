/*
 * Sets the credentials and, optionally, the address of a web proxy from appSettings entries.
 * Settings are read once into a cached collection. They come from the application's own
 * configuration or, if that has no entries, from the executable configuration named by
 * ExeConfigurationFile, so that path must be set before the first lookup. A missing or empty
 * username selects the current user's default network credentials. Otherwise an explicit username
 * and password are used, with a domain when one is given. The class has only static members and a
 * private constructor.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Web;

using log4net;

namespace Pelnetec.Rest
{
    public class RestClientProxyConfigurator
    {

        private static ILog _log = LogHelper.GetLogger("ProxyConfigurator");

        private static NameValueCollection _appSettings = null;

        /// <summary>
        /// Quicker than using ConfigurationManager.AppSettings since _appSettings is buffered
        /// </summary>
        protected static NameValueCollection AppSettings
        {
            get
            {
                // The first access fixes the source for the rest of the process, so later changes
                // to ExeConfigurationFile or to the configuration are not seen.
                if (_appSettings == null) {
                    if (ConfigurationManager.AppSettings.Count <= 0) {
                        KeyValueConfigurationCollection confCollection = ConfigurationManager.OpenExeConfiguration(ExeConfigurationFile).AppSettings.Settings;
                        _appSettings = new NameValueCollection();
                        // Copies each key into a NameValueCollection so that both sources are read
                        // the same way through the string indexer.
                        foreach (String key in confCollection.AllKeys) {
                            _appSettings.Add(key, confCollection[key].Value);
                        }
                    } else {
                        _appSettings = ConfigurationManager.AppSettings;
                    }
                }
                return _appSettings;
            }
        }

        protected static string APPSETTINGS_KEY_USER = "proxyUsername";
        protected static string APPSETTINGS_KEY_PASSWD = "proxyPassword";
        protected static string APPSETTINGS_KEY_DOMAIN = "proxyDomain";
        protected static string APPSETTINGS_KEY_URI = "proxyUri";

        /*
         * An empty proxyUsername in AppSettings means NTLM authentication
         * with the credentials of the current user is used.*/
        protected static bool IsNtlm
        {
            get
            {
                // A key absent from the collection yields null, which counts the same as an empty
                // value here.
                return string.IsNullOrEmpty(AppSettings[APPSETTINGS_KEY_USER]);
            }
        }

        protected static bool IsDomainSpecified
        {
            get
            {
                return !string.IsNullOrEmpty(AppSettings[APPSETTINGS_KEY_DOMAIN]);
            }
        }

        /// <summary>
        /// This path is only used when the application's own appSettings are empty and the cache
        /// has not yet been filled.
        /// </summary>
        public static string ExeConfigurationFile = null;

        /// <summary>
        /// Defines the credentials for the given proxy, using the configuration file configuration
        /// </summary>
        /// <param name="proxy">The proxy to configure</param>
        public static void DefineCredentials(System.Net.IWebProxy proxy)
        {
            Console.WriteLine("j'essaye de me promener");
            if (proxy == null) {
                return;
            }

            // Proxy identification
            if (IsNtlm) {
                proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            } else {
                NetworkCredential credentials = null;

                if (IsDomainSpecified) {  /*Other NTLM present, different of the one used by the computer*/
                   credentials = new NetworkCredential(AppSettings[APPSETTINGS_KEY_USER], AppSettings[APPSETTINGS_KEY_PASSWD], AppSettings[APPSETTINGS_KEY_DOMAIN]);
                } else {
                   credentials = new NetworkCredential(AppSettings[APPSETTINGS_KEY_USER], AppSettings[APPSETTINGS_KEY_PASSWD]);
                }
                proxy.Credentials = credentials;
            }
            // Proxy Uri
            if (!String.IsNullOrEmpty(AppSettings[APPSETTINGS_KEY_URI])) {
                // If the configured address can't be parsed as a Uri or assigned, the error is
                // written to the console and logged but not rethrown, and the credentials set
                // above stay in place.
                try {
                    (proxy as WebProxy).Address = new Uri(AppSettings[APPSETTINGS_KEY_URI]);
                }
                catch (Exception e) {
                    Console.WriteLine("Exception: {0}", e.Message);
                    _log.Error("Error while trying to change proxy Uri", e);
                }
            }
        }

        private RestClientProxyConfigurator()
        {
            // should not be instantiated
        }
    }
}
