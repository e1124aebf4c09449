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

        public async override Task<bool> WasPurchased()
        {
            var all = IoC.All;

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
                    _analyticsHelper.TrackUsage("IAP Result - No connection", null);
                    return false;
                }
                var alreadyPurchased = all.Where(_ =>
                    _GetBilling(_).Purchased).Select(_ =>
                    _.ProductId);

                var purchasedProducts = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                foreach (var p in purchasedProducts)
                {
                    if (p.State == PurchaseState.Purchased)
                    {
                        if (alreadyPurchased?.Contains(p.ProductId) ?? false)
                            continue;
                        else
                        {
                            _analyticsHelper.TrackUsage("IAP Result - Purchased", null);
                            return true;
                        }
                    }
                }
                _analyticsHelper.TrackUsage("IAP Result - Not found such", null);
            }
            catch (InAppBillingPurchaseException pEx)
            {
                _analyticsHelper.TrackUsage("IAP Result - InAppBillingPurchaseException", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "PurchaseError", pEx.PurchaseError.ToString()},
                });
            }
            catch (Exception ex)
            {
                _analyticsHelper.TrackUsage("IAP Result - Exception", new System.Collections.Generic.Dictionary<string, string>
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
            return false;
        }

        public async override Task<PurchaseResult> Purchase(string id)
        {
            var product = _Get()?.FirstOrDefault(_ => _.ProductId == id);
            if (product == null)
                return PurchaseResult.ProductNotFound;

            if (product.Purchased)
                return PurchaseResult.AlreadyPurchased;
            var branding = IoC.Branding;

            branding[id] = null;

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
                    _analyticsHelper.TrackUsage("IAP Result - No connection", null);
                    return PurchaseResult.NoConnection;
                }

                //make purchase
                var purchase = await billing.PurchaseAsync(id, ItemType.InAppPurchase);

                try
                {
                    if (purchase.State != PurchaseState.Purchased)
                        await billing.ConsumePurchaseAsync(id, purchase.PurchaseToken);
                }
                catch
                {
                }
                await billing.DisconnectAsync();

                if (purchase.State == PurchaseState.Purchased)
                {
                    var all = IoC.All;
                    if (all.Where(_ => _GetBilling(_).Purchased).Count() == all.Count())
                    {
                        _analyticsHelper.TrackUsage("IAP Result - All Purchases finished", null);
                    }

                    return PurchaseResult.Purchased;
                }
            }
            catch (InAppBillingPurchaseException pEx)
            {
                _analyticsHelper.TrackUsage("IAP Result - InAppBillingPurchaseException", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "PurchaseError", pEx.PurchaseError.ToString()},
                });
            }
            catch (Exception ex)
            {
                _analyticsHelper.TrackUsage("IAP Result - Exception", new System.Collections.Generic.Dictionary<string, string>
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

            branding[id] = null;
            return PurchaseResult.NoConnection;
        }
    }
}
