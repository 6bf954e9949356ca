/*
 * Checks MetadataUriAccess against the verb and suffix list in MetadataUriManager. With
 * PublishServiceMetadata off, a request that matches an entry is refused and every other request
 * is allowed. With it on, metadata URLs are allowed too. IsMetadataUri does the matching on its
 * own, whatever the setting.
 */
using Calrevel.WebServices.Security.Configuration;
using Calrevel.WebServices.Security.Metadata;
using Xunit;

namespace Calrevel.Tests
{
    public class MetadataUriAccessTests
    {
        private class Settings : ISecuritySettings
        {
            public bool EnableAuthentication { get; set; }
            public string AnonymousProfileName { get; set; }
            public bool RequireHttpsConnections { get; set; }
            public bool PublishServiceMetadata { get; set; }
        }

        [Fact]
        public void MetadataUrlsAreHiddenUnlessPublishingIsOn()
        {
            var hidden = new MetadataUriAccess(new Settings());
            var published = new MetadataUriAccess(new Settings { PublishServiceMetadata = true });

            // Matching ignores letter case in both verb and suffix and allows a trailing slash, so
            // ?WSDL with get and /mex/ with POST are both refused.
            Assert.False(hidden.IsUriAccessible("/Pricing.svc?WSDL", "get"));
            Assert.False(hidden.IsUriAccessible("/Pricing.svc/mex/", "POST"));
            Assert.False(hidden.IsUriAccessible("/Pricing.svc/jsdebug", "GET"));
            // /mex is listed only with POST, so GET passes. A blank verb matches no entry either,
            // so ?wsdl with it is allowed.
            Assert.True(hidden.IsUriAccessible("/Pricing.svc/mex", "GET"));
            Assert.True(hidden.IsUriAccessible("/Pricing.svc/GetPrice", "POST"));
            Assert.True(hidden.IsUriAccessible("/Pricing.svc?wsdl", " "));
            Assert.True(published.IsUriAccessible("/Pricing.svc?singleWsdl", "GET"));
        }

        [Fact]
        public void IsMetadataUriMatchesVerbAndUrl()
        {
            var access = new MetadataUriAccess(new Settings { PublishServiceMetadata = true });

            Assert.True(access.IsMetadataUri("/Pricing.svc/help", "GET"));
            Assert.False(access.IsMetadataUri("/Pricing.svc/help", "POST"));
            Assert.False(access.IsMetadataUri("/Pricing.svc/GetPrice", "GET"));
            // A null URL gives false rather than an exception.
            Assert.False(access.IsMetadataUri(null, "GET"));
        }
    }
}
