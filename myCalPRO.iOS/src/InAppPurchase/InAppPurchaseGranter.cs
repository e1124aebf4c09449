using System;
using System.Linq;
using Autofac;
using Utils;

namespace InAppPurchase
{
    /// <summary>
    /// Grants a feature through the purchase of the given type: RequestPermission asks that
    /// purchase, found among the purchase service's products when the feature is used.
    /// </summary>
    public class InAppPurchaseGranter
    {
        readonly IContainer _service;
        readonly Type _purchaseType;

        public InAppPurchaseGranter(IContainer service, Type purchaseType)
        {
            _service = service;
            _purchaseType = purchaseType;
        }

        /// <summary>
        /// The purchase among the purchase service's products, or null when it is not there.
        /// </summary>
        public IInAppPurchase Product => _service.Resolve<IInAppPurchaseService>().Products
            .FirstOrDefault(p => p.GetType() == _purchaseType);

        public void RequestPermission(Action completed)
        {
            // A purchase that is not among the products grants nothing, so completed is not run.
            Product?.RequestPermission(completed);
        }
    }
}
