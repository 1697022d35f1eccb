/*
 * Handles buying three products through the VoxelBusters billing binding. On enable it subscribes
 * to the product-list and purchase events and requests the products set up in NPSettings. A
 * successful reply stores the products in list and calls goodToGoIAP.GoodToGo. Each Buy method
 * sets one of three flags and buys the product at index 0, 1 or 2, so the order of the returned
 * array decides which product each button buys. When a verified transaction arrives in the
 * PURCHASED state, the panel for the flag set by the last Buy call is shown.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class IAPManager : MonoBehaviour
{
    public GoodToGoIAP goodToGoIAP;
    public BillingProduct[] list;
    public GameObject PartialJawSuccess;
    public GameObject HalfJawSuccess;
    public GameObject FullJawSuccess;
    bool partial;
    bool half;
    bool full;

    public void RequestBillingProducts()
    {
        NPBinding.Billing.RequestForBillingProducts(NPSettings.Billing.Products);
    }

    void OnEnable()
    {
        Billing.DidFinishRequestForBillingProductsEvent += OnDidFinishProductsRequest;
        Billing.DidFinishProductPurchaseEvent += OnDidFinishTransaction;
        RequestBillingProducts();
    }

    void OnDisable()
    {
        Billing.DidFinishRequestForBillingProductsEvent -= OnDidFinishProductsRequest;
        Billing.DidFinishProductPurchaseEvent -= OnDidFinishTransaction;
    }

    void OnDidFinishProductsRequest(BillingProduct[] _regProductsList, string _error)
    {
        // A non-null _error leaves list unchanged, so the Buy methods do nothing until a request
        // has succeeded.
        if (_error != null)
        {
            print("Something went wrong");
        }
        else
        {
            list = _regProductsList;
            goodToGoIAP.GoodToGo();
        }
    }

    public void BuyPartialJaw()
    {
        if (list != null)
        {
            partial = true;
            half = false;
            full = false;
            // The index must exist: if fewer than three products came back, BuyHalfJaw or
            // BuyFullJaw throws IndexOutOfRangeException.
            BuyItem(list[0]);
        }
    }

    public void BuyHalfJaw()
    {
        if (list != null)
        {
            partial = false;
            half = true;
            full = false;
            BuyItem(list[1]);
        }
    }

    public void BuyFullJaw()
    {
        if (list != null)
        {
            partial = false;
            half = false;
            full = true;
            BuyItem(list[2]);
        }
    }

    /// <summary>
    /// For a product that is already owned, this returns before BuyProduct, so this call starts no
    /// purchase and shows no success panel.
    /// </summary>
    public void BuyItem(BillingProduct _product)
    {
        if (NPBinding.Billing.IsProductPurchased(_product.ProductIdentifier))
        {
            return;
        }

        NPBinding.Billing.BuyProduct(_product);
    }

    private void OnDidFinishTransaction(BillingTransaction _transaction)
    {
        if (_transaction != null && _transaction.VerificationState == eBillingTransactionVerificationState.SUCCESS)
        {
            if (_transaction.TransactionState == eBillingTransactionState.PURCHASED)
            {
                if (partial)
                {
                    PartialJawSuccess.SetActive(true);
                }
                else if (half)
                {
                    HalfJawSuccess.SetActive(true);
                }
                else if (full)
                {
                    FullJawSuccess.SetActive(true);
                }
            }
        }
    }
}
