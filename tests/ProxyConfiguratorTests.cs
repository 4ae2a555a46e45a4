using System;
using System.Net;
using System.Reflection;
using Pelnetec.Rest;
using Xunit;

namespace Pelnetec.Tests
{
    public class ProxyConfiguratorTests
    {
        [Fact]
        public void ProxyTakesTheCredentialsAndAddressOfTheSettings()
        {
            // The settings are read once a process; an add-in test may have read them from the add-in's own file.
            RestClientProxyConfigurator.ExeConfigurationFile = null;
            typeof(RestClientProxyConfigurator).GetField("_appSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            WebProxy proxy = new WebProxy();

            RestClientProxyConfigurator.DefineCredentials(proxy);

            NetworkCredential credentials = (NetworkCredential)proxy.Credentials;
            Assert.Equal("tester", credentials.UserName);
            Assert.Equal("secret", credentials.Password);
            Assert.Equal("TESTS", credentials.Domain);
            Assert.Equal(new Uri("http://proxy.test:3128/"), proxy.Address);
        }
    }
}
