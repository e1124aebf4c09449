using allano.Translations.Resx;
using Utils;
using Utils.Standard.Container;
using Xunit;

namespace Tests
{
    public class TranslationTests
    {
        [Fact]
        public void TheTryBeforeYouBuyPopupReadsItsTextsFromTheTranslations()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            // The primary page model's lookups (its t) for the popup's title, message and buttons.
            var t = AppResources.ResourceManager;

            Assert.Equal("Try before you buy", t.GetString("Try before you buy title"));
            Assert.Equal("Try the features before you buy them", t.GetString("Try before you buy message"));
            Assert.Equal("Purchase", t.GetString("Purchase"));
            Assert.Equal("Ok", t.GetString("OK"));
        }

        [Fact]
        public void EveryPurchaseOfProgramAHasATitleAndDescriptionAsText()
        {
            StartTests.Start(typeof(myCalPRO.iOS.Application));
            var products = DI.Resolve<IInAppPurchaseService>().Products;

            Assert.Contains(products, p => p.Title == "Extras Pack");
            // A key without an entry reads as null or as the key itself, a name with no spaces.
            Assert.All(products, p => { Assert.Contains(" ", p.Title); Assert.Contains(" ", p.Description); });
        }
    }
}
