/*
 * Checks that Utility.getProductTypes takes the product type from the edition file in the working
 * folder's conf and returns it as a one-item list.
 */
using System.Collections.Generic;
using Xunit;

namespace WinInstallStart.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void EditionFileGivesItsProductType()
        {
            Dictionary<string, PRODUCT_TYPE> editions = new Dictionary<string, PRODUCT_TYPE>
            {
                { "enterprise-server.xml", PRODUCT_TYPE.ENTERPRISE_SERVER },
                { "enterprise-agent.xml", PRODUCT_TYPE.ENTERPRISE_AGENT },
                { "datacenter-console.xml", PRODUCT_TYPE.COLSOLE_SERVER },
                { "standard.xml", PRODUCT_TYPE.SINGLE_SERVER },
                { "hyperv-explorer.xml", PRODUCT_TYPE.HYPERV_EXPLORER },
                { "advanced.xml", PRODUCT_TYPE.ADVANCED_SERVER },
            };
            // Each pair gets its own Disc, so only one edition file is present at a time.
            foreach (KeyValuePair<string, PRODUCT_TYPE> edition in editions)
                using (new Disc(edition.Key))
                    Assert.Equal(new List<PRODUCT_TYPE> { edition.Value }, Utility.getProductTypes());
        }

        [Fact]
        public void NoEditionFileGivesUnknown()
        {
            // A conf folder that holds only a non-edition file yields a single UNKNOWN, not an
            // empty list.
            using (new Disc("readme.txt"))
                Assert.Equal(new List<PRODUCT_TYPE> { PRODUCT_TYPE.UNKNOWN }, Utility.getProductTypes());
        }
    }
}
