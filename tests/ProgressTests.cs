/*
 * Drives the game controller through a fresh harness and checks that coin, tip, fragment, level
 * and star progress change as expected, raise update events, persist to player prefs and show in
 * the UI. Each test starts its own harness, registers listeners or seeds prefs, calls the
 * controller or clicks through the UI, then reads back controller fields, prefs keys and UI text.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProgressTests
{
    /// <summary>
    /// Fetches the shared tip panel by name so tests can read its message and whether its root is
    /// showing.
    /// </summary>
    static MessageTipUI Tip()
    {
        return Singleton<UIManager>.Instance.GetPanel<MessageTipUI>("MessageTipUI");
    }

    [Fact]
    public void ProgressCallsUpdateCountsPushEventsAndKeepThemInPrefs()
    {
        GameCtrl g = Harness.Start();
        List<string> events = new List<string>();
        // Only coin and tip count events are recorded, so the expected list shows which calls push
        // which: UseCoin and AddCoin push coin, AddTipCount and UseTip push tip, while fragment
        // and gift updates push neither.
        Singleton<EventManager>.Instance.Register(UConst.Event_Update_Coin_Count, (s, e) => events.Add("coin"));
        Singleton<EventManager>.Instance.Register(UConst.Event_Update_Tip_Count, (s, e) => events.Add("tip"));
        Assert.True(g.UseCoin(5));
        g.AddCoin(3);
        g.AddTipCount(2);
        g.UseTip();
        g.UpdateFramentCount(2);
        g.SetLevelGift(4, 1);
        Assert.Equal(new[] { "coin", "coin", "tip", "tip" }, events);
        // Coins start at 20, so 20 - 5 + 3 = 18; tips start at 0, so 0 + 2 - 1 = 1.
        Assert.Equal((18, 1, 2, 1), (g.CoinCount, g.TipCount, g.curFragmentCount, g.GetLevelGift(4)));
        // The same four values read back from their prefs keys, so each setter saves as it
        // changes.
        Assert.Equal((18, 1, 2, 1), (PlayerPrefs.GetInt("GAME_COIN_COUNT"), PlayerPrefs.GetInt("GAME_TIP_COUNT"), PlayerPrefs.GetInt("KEY_FRAGMENT_COUNT"), PlayerPrefs.GetInt("LEVEL_GIFT_4")));
        // The shown message carries the 3 from AddCoin(3), and none of the later calls replaces it
        // with different text.
        Assert.Equal("获得3金币", Tip().tipText.text);
    }

    [Fact]
    public void UseCoinWithTooFewCoinsTakesNothingAndShowsTip()
    {
        GameCtrl g = Harness.Start();
        bool pushed = false;
        Singleton<EventManager>.Instance.Register(UConst.Event_Update_Coin_Count, (s, e) => pushed = true);
        // 21 is one over the starting 20, so the purchase fails without changing the count,
        // writing the prefs key or pushing an event.
        Assert.False(g.UseCoin(21));
        Assert.Equal(20, g.CoinCount);
        Assert.False(PlayerPrefs.HasKey("GAME_COIN_COUNT"));
        Assert.False(pushed);
        Assert.Equal("金币不足", Tip().tipText.text);
        Assert.True(Tip().rootRect.gameObject.activeSelf);
        // The tip panel hides itself once two seconds have passed.
        Harness.Do("wait 2");
        Assert.False(Tip().rootRect.gameObject.activeSelf);
        // Spending exactly the whole balance succeeds, so the check allows a cost equal to the
        // count.
        Assert.True(g.UseCoin(20));
        Assert.Equal(0, g.CoinCount);
    }

    [Fact]
    public void SetMaxLevelOnlyRaisesUnlessForced()
    {
        GameCtrl g = Harness.Start();
        Assert.True(g.SetMaxLevel(5));
        // A lower level is ignored unless forced.
        Assert.False(g.SetMaxLevel(3));
        Assert.Equal(5, g.CurMaxLevelId);
        // Forcing lowers the level to 3 yet still returns false, so the result reports only a
        // raise; the forced value is still saved to CurGameLevel.
        Assert.False(g.SetMaxLevel(3, true));
        Assert.Equal(3, g.CurMaxLevelId);
        Assert.Equal(3, PlayerPrefs.GetInt("CurGameLevel"));
    }

    [Fact]
    public void LevelPanelOpensChapterOfHighestLevelWithStarsCappedAndNeverLowered()
    {
        GameCtrl g = Harness.Start();
        g.SetMaxLevel(30);
        // Level 29's star is written straight to prefs as 3, while level 30 gets 1 and then 0. The
        // panel shows level 29 with one star and keeps level 30 at one, so stars are capped on
        // display and never lowered, giving 1 + 1 = 2 in both the chapter and total counts.
        PlayerPrefs.SetInt("LEVEL_STAR_29", 3);
        g.SetLevelStar(30, 1);
        g.SetLevelStar(30, 0);
        Harness.Do("click button_start");
        Assert.Equal("章节1<size=25>(2/30)</size>", g.levelPanel.chapter1Text.text);
        Assert.Equal("(2/90)", g.levelPanel.totalStarText.text);
        Assert.StartsWith("1:1 *0|", MenuTests.Items(g, 30));
        Assert.EndsWith("|29:29 *1|30:30 *1", MenuTests.Items(g, 30));
        Harness.Do("wait 0.1");
        Assert.False(g.levelPanel.guideMask.activeSelf);
    }

    [Fact]
    public void ResetGameRelocksLevelsAndClearsStars()
    {
        GameCtrl g = Harness.Start();
        g.SetMaxLevel(10);
        g.SetLevelStar(1, 1);
        // Reset brings the max level back to 1 and wipes star data, so level 1 shows zero stars,
        // level 2 shows the video state and level 3 is locked.
        g.ResetGame();
        Assert.Equal(1, g.CurMaxLevelId);
        Assert.Equal(1, PlayerPrefs.GetInt("CurGameLevel"));
        Harness.Do("click button_start");
        Assert.Equal("1:1 *0|2:2 video|3: lock", MenuTests.Items(g, 3));
    }

    [Fact]
    public void ShopListsItemsAndOnlyPaidItemsAddTips()
    {
        GameCtrl g = Harness.Start();
        // Adds a paid entry after the existing ad entry, so the grid holds the ad item at child 0
        // and this one at child 1.
        g.ShopDatas.Add(new ShopData { id = 2, price = 3, count = 5 });
        ShopUI shop = Object.FindObjectOfType<ShopUI>();
        shop.Show();
        ShopUIItem ads = shop.gridTsf.GetChild(0).GetComponent<ShopUIItem>();
        ShopUIItem paid = shop.gridTsf.GetChild(1).GetComponent<ShopUIItem>();
        Assert.Equal(("<color=#FF0000>Ads</color>", "x1", "3$", "x5"), (ads.priceText.text, ads.countText.text, paid.priceText.text, paid.countText.text));
        // Buying the ad item leaves tips at 0, while the paid item adds its count of 5.
        Harness.Do("click buyButton 1");
        Assert.Equal(0, g.TipCount);
        Harness.Do("click buyButton 2");
        Assert.Equal(5, g.TipCount);
    }
}
