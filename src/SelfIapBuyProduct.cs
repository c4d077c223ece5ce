/*
 * Hooks the required Button so that each click asks the IapManager singleton to buy the product
 * named by the public productId.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SelfIapBuyProduct : MonoBehaviour
{
    private Button myButton;
    public string productId;

    private void Awake()
    {
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(Buy);
    }

    public void Buy()
    {
        IapManager.Instance.BuyProductID(productId);
    }
}
