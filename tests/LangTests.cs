/*
 * Checks how Lang.SetLang maps names to UI cultures. Also checks that GetString and GetObject read
 * from the ResourceManager given to SetResource.
 */
using System.Globalization;
using System.Resources;
using Xunit;

namespace braronix.Tests
{
    public class LangTests
    {
        /// <summary>
        /// Chinese variants map to zh-CHS or zh-TW, and an unlisted name such as fr-FR falls back
        /// to en-US.
        /// </summary>
        [Theory]
        [InlineData("zh-CN", "zh-CHS")]
        [InlineData("zh-HK", "zh-TW")]
        [InlineData("ja-JP", "ja-JP")]
        [InlineData("fr-FR", "en-US")]
        public void SetLangMapsToItsCulture(string name, string culture)
        {
            Lang.SetLang(name);
            Assert.Equal(culture, CultureInfo.CurrentUICulture.Name);
        }

        [Fact]
        public void GetStringLooksUpTheCallersResources()
        {
            Lang.SetResource(new ResourceManager("braronix.Tests.Lang", typeof(LangTests).Assembly));
            Lang.SetLang("ja-JP");
            Assert.Equal("こんにちは", Lang.GetString("Hello"));
            Assert.Equal("こんにちは", Lang.GetObject("Hello"));
            // An unlisted name falls back to en-US, whose lookup returns "Hello".
            Lang.SetLang("xx");
            Assert.Equal("Hello", Lang.GetString("Hello"));
            // With no resource manager, both lookups return an empty string instead of throwing.
            Lang.SetResource(null);
            Assert.Equal(string.Empty, Lang.GetString("Hello"));
            Assert.Equal(string.Empty, Lang.GetObject("Hello"));
        }
    }
}
