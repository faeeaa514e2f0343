using System;
using System.IO;
using System.Threading.Tasks;
using GalaxieServer;
using MobileAPI.Api;
using MobileAPI.Client;
using Xunit;

namespace SyviRen.Tests.Server
{
    /// <summary>The MobileAPI client against the backend stand-in.</summary>
    public class MobileApiServerTests : IDisposable
    {
        private readonly GalaxieServer.Server server = new GalaxieServer.Server(Catalogue.Load(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));

        public MobileApiServerTests() => server.Start();

        public void Dispose() => server.Dispose();

        private Configuration Config() => new Configuration { BasePath = server.Url, Timeout = 5000 };

        [Fact]
        public async Task ApplicationConfig_ComesFromTheCatalogueWithTheCallersAddress()
        {
            var config = await new ApplicationConfigApi(Config()).ApiApplicationConfigGetAsync();

            Assert.Equal("banner-tag", config.AdsConfig.TagBanner);
            Assert.Equal(30, config.AdsConfig.BannerAdsDurationInSec);
            // The client connects over loopback, so the caller's address the server reports is
            // 127.0.0.1.
            Assert.Equal("127.0.0.1", config.IpAddress);
        }
    }
}
