/*
 * Shows one shop entry's price and count, and adds its tip count when a priced entry is bought.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUIItem : MonoBehaviour
{
    public Text priceText;
    public Text countText;
    public Button buyButton;
    ShopData data;
    /// <summary>
    /// data is stored before SetPrice because SetPrice reads it. Listeners are cleared first
    /// because ShopUI re-Inits the same item on each Show.
    /// </summary>
    public void Init(ShopData _data)
    {
        data = _data;
        SetPrice(_data.price);
        countText.text = "x" + data.count;

        buyButton.onClick.RemoveAllListeners();
        buyButton.onClick.AddListener(OnBuyButtonPress);
    }
    bool isFree = false;
    public void OnBuyButtonPress()
    {
        if(!isFree)
        {
          Singleton<GameCtrl>.Instance.AddTipCount(data.count);
        }
    }

    /// <summary>
    /// A price of zero or below marks the item free and labels it Ads; OnBuyButtonPress adds tips
    /// only for priced items.
    /// </summary>
    void SetPrice(int price)
    {
        if (price>0)
        {
            isFree = false;
            priceText.text = data.price + "$";
        }
        else
        {
            isFree = true;
            priceText.text = "<color=#FF0000>Ads</color>";
            gameObject.SetActive(true);
        }
    }
}
