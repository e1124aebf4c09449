/*
 * Talks to the store through CrossInAppBilling to restore purchases, fetch prices and buy products
 * from the base class's Products. Each operation connects, works and disconnects in a finally.
 * Restore and purchase also disconnect first, ignoring any error, so they start from a fresh
 * connection. Results and exceptions become analytics events, and callers get false or a
 * PurchaseResult. Fetched prices are copied onto the products and into InternalSettings.IAPPrices,
 * which is then saved.
 */
using System;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using System.Linq;
using Utils.Standard.Helpers;

namespace Utils
{
    public class InAppPurchaseService : InAppPurchaseServiceBase
    {
        private IAnalyticsHelper _analyticsHelper;

        public InAppPurchaseService(IAnalyticsHelper analyticsHelper)
        {
            _analyticsHelper = analyticsHelper;
        }

        /// <summary>
        /// Returns true only when at least one owned product was newly marked; no connection,
        /// nothing new or any exception all give false.
        /// </summary>
        public async override Task<bool> RestorePurchases()
        {
            var all = Products;

            var billing = CrossInAppBilling.Current;
            
            // Always close
            try
            {
                await billing.DisconnectAsync();
            }
            catch { }

            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    _analyticsHelper.TrackEvent("IAP Result - No connection", null);
                    return false;
                }
                // The query is deferred, so each Contains below re-reads the products' Purchased
                // flags at that moment.
                var alreadyPurchased = all.Where(_ =>
                    _.Purchased).Select(_ =>
                    _.Id);

                var purchasedProducts = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                // Every owned product is marked; the result tells whether any was new.
                var restored = false;
                foreach (var p in purchasedProducts)
                {
                    // Only purchases in the Purchased state count. For example, with two owned
                    // products of which one is already marked, MarkPurchased runs once, and its
                    // true result makes the method return true.
                    if (p.State == PurchaseState.Purchased)
                    {
                        if (alreadyPurchased?.Contains(p.ProductId) ?? false)
                            continue;
                        else if (MarkPurchased(p.ProductId, p.PurchaseToken))
                        {
                            _analyticsHelper.TrackEvent("IAP Result - Purchased", null);
                            restored = true;
                        }
                    }
                }
                if (restored)
                    return true;
                // Reached when the store answered but nothing new was marked; the method falls
                // through to return false after disconnecting.
                _analyticsHelper.TrackEvent("IAP Result - Not found such", null);
            }
            catch (InAppBillingPurchaseException pEx)
            {
                _analyticsHelper.TrackEvent("IAP Result - InAppBillingPurchaseException", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "PurchaseError", pEx.PurchaseError.ToString()},
                });
            }
            catch (Exception ex)
            {
                _analyticsHelper.TrackEvent("IAP Result - Exception", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Message", ex.Message},
                    { "Source", ex.Source},
                    { "StackTrace", ex.StackTrace}
                });
            }
            finally
            {
                // Runs on every exit from the try, including the early return when the connection
                // fails.
                await billing.DisconnectAsync();
            }
            return false;
        }

        /// <summary>
        /// Asks the store for each product's price and fills it in.
        /// </summary>
        public async override Task FetchPrices()
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                // If the connection fails, prices stay as they were; the finally still
                // disconnects.
                if (!await billing.ConnectAsync())
                    return;
                // Exceptions here and in the loop are not caught, so they reach the caller after
                // the disconnect.
                var products = await billing.GetProductInfoAsync(ItemType.InAppPurchase, Products.Select(_ => _.Id).ToArray());
                foreach (var info in products)
                {
                    var product = Products.FirstOrDefault(_ => _.Id == info.ProductId);
                    // Store entries for ids not in Products are skipped.
                    if (product == null)
                        continue;
                    product.LocalizedPrice = info.LocalizedPrice;
                    product.CurrencyCode = info.CurrencyCode;
                    product.MicrosPrice = info.MicrosPrice;

                    // The price is kept for the next load; a changed price keeps the last one as
                    // the previous.
                    var price = InternalSettings.IAPPrices.FirstOrDefault(_ => _.Id == info.ProductId);
                    if (price == null)
                        InternalSettings.IAPPrices.Add(price = new Utils.Standard.IAPPrice { Id = info.ProductId });
                    // If the stored current price is 990000 and the store now reports 1290000,
                    // previous becomes 990000 and current 1290000. An unchanged price leaves the
                    // previous values alone.
                    if (price.CurrentPrice != info.MicrosPrice)
                    {
                        price.PreviousPrice = price.CurrentPrice;
                        price.PreviousLocalPrice = price.CurrentLocalPrice;
                    }
                    price.Currency = info.CurrencyCode;
                    price.CurrentPrice = info.MicrosPrice;
                    price.CurrentLocalPrice = info.LocalizedPrice;
                }
                // Settings are saved once, after every product has been updated.
                Utils.Standard.Container.DI.Resolve<Utils.Standard.Settings.IAppSettings>().Save();
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }

        public async override Task<PurchaseResult> PurchaseProduct(string id)
        {
            var product = Products?.FirstOrDefault(_ => _.Id == id);
            // An unknown id, or a null Products, fails without contacting the store.
            if (product == null)
                return PurchaseResult.Failed;

            // A product already marked as purchased succeeds without a store call.
            if (product.Purchased)
                return PurchaseResult.Succeeded;


            var billing = CrossInAppBilling.Current;

            // Always close
            try
            {
                await billing.DisconnectAsync();
            }
            catch { }
            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    _analyticsHelper.TrackEvent("IAP Result - No connection", null);
                    return PurchaseResult.FailedToConnect;
                }

                //make purchase
                var purchase = await billing.PurchaseAsync(id, ItemType.InAppPurchase);

                try
                {
                    // A purchase that did not end as Purchased is consumed, and errors from that
                    // step are ignored.
                    if (purchase.State != PurchaseState.Purchased)
                        await billing.ConsumePurchaseAsync(id, purchase.PurchaseToken);
                }
                catch
                {
                }
                await billing.DisconnectAsync();

                if (purchase.State == PurchaseState.Purchased)
                {
                    MarkPurchased(id, purchase.PurchaseToken);
                    var all = Products;
                    // The all-finished event fires when every product is now marked purchased.
                    if (all.Where(_ => _.Purchased).Count() == all.Count())
                    {
                        _analyticsHelper.TrackEvent("IAP Result - All Purchases finished", null);
                    }

                    return PurchaseResult.Succeeded;
                }
            }
            catch (InAppBillingPurchaseException pEx)
            {
                _analyticsHelper.TrackEvent("IAP Result - InAppBillingPurchaseException", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "PurchaseError", pEx.PurchaseError.ToString()},
                });
            }
            catch (Exception ex)
            {
                _analyticsHelper.TrackEvent("IAP Result - Exception", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Message", ex.Message},
                    { "Source", ex.Source},
                    { "StackTrace", ex.StackTrace}
                });
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            // Reached when the purchase ended in another state or an exception was caught.
            return PurchaseResult.Failed;
        }
    }
}
