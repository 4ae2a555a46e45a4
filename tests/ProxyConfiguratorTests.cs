using System;
using System.Net;
using Pelnetec.Rest;
using Xunit;

namespace Pelnetec.Tests
{
    public class ProxyConfiguratorTests
    {
        [Fact]
        public void ProxyTakesTheCredentialsAndAddressOfTheSettings()
        {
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
