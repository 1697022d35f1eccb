// Stand-in for Voxel Busters' NativePlugins billing (no store here): three jaw packs; every purchase comes back failed and unverified (unpaid).
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public enum eBillingTransactionState { PURCHASED, FAILED, RESTORED, REFUNDED }
    public enum eBillingTransactionVerificationState { NOT_CHECKED, SUCCESS, FAILED }

    public class BillingProduct
    {
        public string Name;
        public string ProductIdentifier;
    }

    public class BillingTransaction
    {
        public string ProductIdentifier;
        public eBillingTransactionState TransactionState;
        public eBillingTransactionVerificationState VerificationState;
        public string Error;
    }

    public class Billing
    {
        public delegate void RequestForBillingProductsCompletion(BillingProduct[] _regProductsList, string _error);
        public delegate void ProductPurchaseCompletion(BillingTransaction _transaction);

        public static event RequestForBillingProductsCompletion DidFinishRequestForBillingProductsEvent;
        public static event ProductPurchaseCompletion DidFinishProductPurchaseEvent;

        public void RequestForBillingProducts(BillingProduct[] products)
        {
            Debug.Log("Billing: RequestForBillingProducts (" + products.Length + ")");
            // Echoes the given products back at once with no error, instead of asking a store for
            // them as the real plugin does.
            DidFinishRequestForBillingProductsEvent?.Invoke(products, null);
        }

        /// <summary>
        /// Always false in this stub, even after TestCompletePurchase, whereas the real plugin
        /// reports products the store has recorded as bought.
        /// </summary>
        public bool IsProductPurchased(string productIdentifier) => false;

        public void BuyProduct(BillingProduct product)
        {
            Debug.Log("Billing: BuyProduct " + product.ProductIdentifier + ": unpaid");
            // Every purchase fails at once with the "unpaid" error and no store dialog, whereas
            // the real plugin completes the purchase through the platform store.
            DidFinishProductPurchaseEvent?.Invoke(new BillingTransaction
            {
                ProductIdentifier = product.ProductIdentifier,
                TransactionState = eBillingTransactionState.FAILED,
                VerificationState = eBillingTransactionVerificationState.FAILED,
                Error = "unpaid"
            });
        }

        // For tests only (the host never calls it): the store answers a paid, verified purchase.
        public static void TestCompletePurchase(string productId)
        {
            DidFinishProductPurchaseEvent?.Invoke(new BillingTransaction
            {
                ProductIdentifier = productId,
                TransactionState = eBillingTransactionState.PURCHASED,
                VerificationState = eBillingTransactionVerificationState.SUCCESS
            });
        }

        internal static void ResetAll() { DidFinishRequestForBillingProductsEvent = null; DidFinishProductPurchaseEvent = null; }
    }

    public static class NPBinding
    {
        public static readonly Billing Billing = new Billing();
    }

    public class BillingSettings
    {
        public BillingProduct[] Products => new[]
        {
            new BillingProduct { Name = "Partial jaw", ProductIdentifier = "jaws_pack_1" },
            new BillingProduct { Name = "Half jaw", ProductIdentifier = "jaws_pack_2" },
            new BillingProduct { Name = "Full jaw", ProductIdentifier = "jaws_pack_3" },
        };
    }

    public static class NPSettings
    {
        public static readonly BillingSettings Billing = new BillingSettings();
    }
}
