using System;
using System.Net;
using System.Reflection;
using PWGSERVICE;
using Xunit;

namespace PWGService.Tests
{
    // one class, so that the proxy setting of GetIpAdress never meets IsConnected's closed port
    public class ConnectionTests
    {
        [Theory, BothClasses]
        public void IsConnected_TrueWithTheServerUp_FalseWithItDown(Type Kind)
        {
            dynamic Client = Activator.CreateInstance(Kind);
            // more calls than the two connections a host may hold open
            for (int Call = 0; Call < 3; Call++)
                Assert.True(Client.IsConnected());

            // the host's URL setting pointed at a port where nothing answers
            dynamic Proxy = Kind.GetField("SRV", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Client);
            Proxy.Url = "http://127.0.0.1:9/pwg3service.asmx";
            Assert.False(Client.IsConnected());
        }

        [Fact]
        public void GetIpAdress_AnswersThroughTheProxy_AndNotFoundWithout()
        {
            IWebProxy Saved = WebRequest.DefaultWebProxy;
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8090");
                Assert.Equal("127.0.0.1", new CPWGService().GetIpAdress());

                WebRequest.DefaultWebProxy = null;
                Assert.Equal("NotFound", new CPWGService().GetIpAdress());
            }
            finally
            {
                WebRequest.DefaultWebProxy = Saved;
            }
        }
    }
}
