// Stand-in for the in-app billing service (not rebuilt): nothing can be bought here, so every
// purchase answers unpaid.
public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        listener.PurchaseFailed(sku);
    }
}
