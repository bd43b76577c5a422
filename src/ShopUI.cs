/*
 * Shop screen that fills a grid with ShopUIItem objects on every Show, one per entry in GameCtrl's
 * ShopDatas. Items are pooled: new ones are created only when the list is longer than the pool,
 * and each item is re-Init'ed with its entry.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class ShopUI : BasePanelUI
{
    public Transform gridTsf;
    public GameObject shopItemPrefab;

    List<ShopUIItem> shopItems = new List<ShopUIItem>();


    public override void Show()
    {
        UpdateLevelItems();
        base.Show();
    }

    void UpdateLevelItems()
    {
        int levelCount = Singleton<GameCtrl>.Instance.ShopDatas.Count;
        int itemCount = shopItems.Count;
        for (int i = 0; i < levelCount; ++i)
        {
            if (i >= itemCount)
            {
                shopItems.Add(CreateShopItem());
            }
            shopItems[i].Init(Singleton<GameCtrl>.Instance.ShopDatas[i]);
        }
    }

    ShopUIItem CreateShopItem()
    {
        GameObject shopItemObj = Object.Instantiate(shopItemPrefab);
        shopItemObj.transform.parent = gridTsf;
        shopItemObj.transform.localScale = Vector3.one;
        shopItemObj.SetActive(true);

        return shopItemObj.GetComponent<ShopUIItem>();
    }
}
