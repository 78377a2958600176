/*
 * Checks that ChoiceUrl reads, for each choice key in the list and in list order, the ios,
 * android, amazon and web entries of that key's Hashtable in the response.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

namespace Kitty.Tests
{
    public class PollTests
    {
        [Fact]
        public void ChoiceUrlReadsEachChoicesFourPlatformUrls()
        {
            Hashtable response = new Hashtable();
            response["yes"] = new Hashtable { { "ios", "i1" }, { "android", "a1" }, { "amazon", "z1" }, { "web", "w1" } };
            // The web URL here is null, and the result is expected to keep it as null, not as an
            // empty string.
            response["no"] = new Hashtable { { "ios", "i2" }, { "android", "a2" }, { "amazon", "z2" }, { "web", null } };

            List<ChoiceUrlsBO> urls = new ChoiceUrl(response, new List<object> { "yes", "no" }).ChoicesUrls;

            Assert.Equal(2, urls.Count);
            Assert.Equal(new[] { "i1", "a1", "z1", "w1" }, new[] { urls[0].Ios, urls[0].Android, urls[0].Amazon, urls[0].Web });
            Assert.Equal(new[] { "i2", "a2", "z2", null }, new[] { urls[1].Ios, urls[1].Android, urls[1].Amazon, urls[1].Web });
        }
    }
}
