// Stand-in for the billing service: there is no store here, so every purchase answers unpaid
// (logged) and nothing is granted.
using UnityEngine;

public class IapManager
{
    public static IapManager Instance { get; } = new IapManager();

    public void BuyProductID(string _productId) => Debug.Log("IAP: " + _productId + " not paid");
}
