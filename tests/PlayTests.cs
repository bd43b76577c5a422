/*
 * Tests for playing a level: opening it from the level panel, steering the unit, winning, losing,
 * replaying, tips, rewarded video, and the chapter story. Play raises the saved max level, can
 * edit the level prefab before it is opened, then clicks start and the item button. The results
 * show up in GameCtrl state, panel visibility, the unit's Rigidbody2D and the lines the engine
 * prints for ads and analytics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// The setup edits the level prefab loaded from Resources, so it must run before the level is
    /// instantiated for its changes to reach the instance.
    /// </summary>
    internal static GameCtrl Play(int level, System.Action<GameLevel> setup = null)
    {
        GameCtrl g = Harness.Start();
        g.SetMaxLevel(level);
        if (setup != null)
        {
            setup(Resources.Load<GameObject>("LevelSP/" + g.LevelDatas[level - 1].levelName).GetComponent<GameLevel>());
        }
        Harness.Do("click button_start");
        // Level ids are 1-based and each chapter grid shows 30 buttons, so level 31 maps to button
        // 1 and level 90 to button 30.
        Harness.Do("click button " + ((level - 1) % 30 + 1));
        return g;
    }

    static bool Shown(BasePanelUI panel)
    {
        return panel.rootRect.gameObject.activeSelf;
    }

    [Fact]
    public void OpenLevelItemLoadsLevelWithUnitGuideButtonsAndAd()
    {
        GameCtrl g = Play(1, l => { l.showJumpButton = false; l.unitIsKinematic = true; });
        PlayPanel p = g.playPanel;
        Assert.StartsWith("Level_Guide1", g.curGameLevel.name);
        Assert.Same(g.sonUnit, g.curUnit);
        Assert.Equal(new Vector3(-4, -2, 0), g.curUnit.transform.position);
        Assert.Equal("Level 1", p.levelText.text);
        Assert.True(p.leftButton.activeSelf);
        Assert.False(p.jumpButton.activeSelf);
        Assert.True(g.curUnit.Rig.isKinematic);
        Assert.True(p.maskObjects[0].activeSelf);
        // The game stays in the Menu state while the guide mask is shown and switches to Game only
        // once the guide is closed.
        Assert.Equal(EGameState.Menu, g.gameState);
        Harness.Do("click closeGuideBtn");
        Assert.False(p.maskObjects[0].activeSelf);
        Assert.Equal(EGameState.Game, g.gameState);
        Assert.Equal(2, Engine.Printed.Count(l => l == "ad: gdt rewarded load gdt-reward"));
        Assert.Contains("umeng: StartLevel 1", Engine.Printed);
    }

    [Fact]
    public void LevelIdsAreOneBasedAgainstTheList()
    {
        GameCtrl g = Play(3);
        Assert.StartsWith("Level_BuyGift", g.curGameLevel.name);
        Assert.Equal("Level 3", g.playPanel.levelText.text);
        // Level 3 uses the dad unit, whose animation child sits at local y 0.95.
        Assert.Same(g.dadUnit, g.curUnit);
        Assert.Equal(0.95f, g.curUnitAnimation.transform.localPosition.y);
        // An id past the last level, which is 90 here, loads nothing and hides the unit.
        g.LoadLevel(91, null);
        Assert.Null(g.curGameLevel);
        Assert.False(g.curUnit.gameObject.activeSelf);
    }

    [Fact]
    public void HoldingMoveButtonsAndJumpDriveUnitWhileItHasControl()
    {
        Rigidbody2D rig = Play(2).curUnit.Rig;
        Harness.Do("press leftButton 0.2");
        // Holding a move button gives a horizontal velocity of 3 units per second, and the jump
        // sets y velocity to 6.
        Assert.Equal(-3, rig.velocity.x);
        rig.velocity = Vector2.zero;
        Harness.Do("wait 0.1");
        // Once the button is released, the unit stops setting velocity, so the zeroed value stays
        // at zero.
        Assert.Equal(0, rig.velocity.x);
        Harness.Do("press rightButton 0.2");
        Assert.Equal(3, rig.velocity.x);
        Harness.Do("press jumpButton 0.1");
        Assert.Equal(6, rig.velocity.y);
        Harness.Do("touch Goal");
        // After reaching the goal the unit has lost control, so move buttons no longer set
        // velocity.
        Harness.Do("press rightButton 0.2");
        Assert.Equal(0, rig.velocity.x);
    }

    [Fact]
    public void ControlButtonsDoNothingWhenLevelTurnsUICtrlOff()
    {
        GameCtrl g = Play(2, l => l.useUICtrl = false);
        Harness.Do("press rightButton 0.2");
        Harness.Do("press jumpButton 0.1");
        Assert.Equal(Vector2.zero, g.curUnit.Rig.velocity);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void UnitFollowsPointerOnlyWhereLevelLetsItBeDragged(bool canDrag)
    {
        GameCtrl g = Play(2, l => l.unitCanDrag = canDrag);
        Harness.Do("drag Unit 1 0.5");
        // With dragging allowed, the unit goes to the pointer; otherwise it stays at its spawn
        // point (-4, -2).
        Assert.Equal(canDrag ? new Vector3(1, 0.5f, 0) : new Vector3(-4, -2, 0), g.curUnit.transform.position);
    }

    [Fact]
    public void ReachingGoalWinsSavesStarOpensNextLevelAndNextLoadsIt()
    {
        GameCtrl g = Play(2);
        ResultUI r = g.resultPanel;
        Harness.Do("touch Goal");
        Assert.True(g.curUnitAnimation.GetComponent<Animator>().GetBool("Success"));
        Harness.Do("wait 0.4");
        // The result panel opens after a delay of between 0.4 and 0.5 s.
        Assert.False(Shown(r));
        Harness.Do("wait 0.1");
        Assert.True(Shown(r));
        Assert.Equal("过关成功", r.resultText.text);
        // A win on level 2 saves one star and raises the max level to 3.
        Assert.Equal((1, 3), (g.GetLevelStar(2), g.CurMaxLevelId));
        Harness.Do("click buttonNext");
        Assert.StartsWith("Level_BuyGift", g.curGameLevel.name);
        Assert.True(Shown(g.playPanel));
        Assert.False(Shown(r));
    }

    [Fact]
    public void TouchingTrapLosesAndRestartReloadsLevel()
    {
        GameCtrl g = Play(2);
        GameLevel first = g.curGameLevel;
        Harness.Do("touch Trap");
        Harness.Do("wait 0.5");
        Assert.Equal("过关失败", g.resultPanel.resultText.text);
        Assert.False(g.resultPanel.buttonNext.gameObject.activeSelf);
        // A loss saves no star and leaves the max level at 2.
        Assert.Equal((0, 2), (g.GetLevelStar(2), g.CurMaxLevelId));
        Harness.Do("click buttonRestart");
        Assert.False(Shown(g.resultPanel));
        Assert.True(Shown(g.playPanel));
        // Restart makes a new level instance rather than reusing the old one, and gives control
        // back to the unit.
        Assert.NotSame(first, g.curGameLevel);
        Assert.StartsWith("Level_Guide2", g.curGameLevel.name);
        Assert.True(g.curUnit.CanControl);
    }

    [Fact]
    public void ReplayReloadsAndCountsAndMainGoesHome()
    {
        GameCtrl g = Play(2);
        GameLevel first = g.curGameLevel;
        Harness.Do("click buttonReplay");
        Assert.NotSame(first, g.curGameLevel);
        Assert.Equal(1, g.playPanel.replayCount);
        Harness.Do("click buttonMain");
        Assert.True(Shown(g.startPanel));
        Assert.False(Shown(g.playPanel));
        Assert.False(g.curGameLevel.gameObject.activeSelf);
        Assert.False(g.curUnit.gameObject.activeSelf);
    }

    [Fact]
    public void ReplayOrMainBeforeResultCancelsIt()
    {
        GameCtrl g = Play(2);
        Harness.Do("touch Trap");
        Harness.Do("click buttonReplay");
        // A replay or main click during the result delay cancels the pending panel, even after the
        // delay has passed.
        Harness.Do("wait 0.6");
        Assert.False(Shown(g.resultPanel));
        Harness.Do("touch Trap");
        Harness.Do("click buttonMain");
        Harness.Do("wait 0.6");
        Assert.False(Shown(g.resultPanel));
    }

    [Fact]
    public void TipPanelOpensLockedAndVideoRevealsHint()
    {
        GameCtrl g = Play(2);
        TipUI t = g.tipPanel;
        Harness.Do("click buttonTip");
        Assert.True(t.lockImage.gameObject.activeSelf);
        Assert.False(t.tipText.gameObject.activeSelf);
        Harness.Do("click freeTipButton");
        Assert.True(t.tipText.gameObject.activeSelf);
        Assert.False(t.freeTipButton.gameObject.activeSelf);
        // The hint text shown here is the level name.
        Assert.Equal("Level_Guide2", t.tipText.text);
        Assert.True(g.playPanel.isGetTip);
    }

    [Fact]
    public void VideoItemOpensNextLevelAfterRewardedVideo()
    {
        GameCtrl g = Harness.Start();
        Harness.Do("click button_start");
        Harness.Do("wait 0.1");
        // In the guide, the video item on level 2 shows a rewarded ad, which unlocks level 2 and
        // turns level 3 into the next video item.
        Harness.Do("click button 2");
        Assert.Contains("ad: gdt rewarded show gdt-reward", Engine.Printed);
        Assert.Equal(2, g.CurMaxLevelId);
        Assert.Equal("1:1 *0|2:2 *0|3:3 video|4: lock", MenuTests.Items(g, 4));
        Assert.False(g.levelPanel.guideMask.activeSelf);
    }

    [Fact]
    public void StoryTurnsPagesWithFadeAndNextChapterLoadsFollowingLevel()
    {
        GameCtrl g = Play(30);
        StoryUI s = g.storyUI;
        Harness.Do("touch Goal");
        Harness.Do("wait 0.5");
        // Level 30 ends chapter 1, so the result panel offers the story instead of the next level.
        Assert.False(g.resultPanel.buttonNext.gameObject.activeSelf);
        Harness.Do("click buttonStory");
        Assert.True(s.chapter1Root.activeSelf);
        Assert.True(s.pageTSFs[0].gameObject.activeSelf);
        Harness.Do("wait 1");
        Harness.Do("click nextButton");
        Harness.Do("wait 0.5");
        // A page turn first shows the fade mask while the old page is still up, and switches to
        // the next page about half a second later.
        Assert.True(s.maskImage.gameObject.activeSelf);
        Assert.True(s.pageTSFs[0].gameObject.activeSelf);
        Harness.Do("wait 0.5");
        Assert.True(s.pageTSFs[1].gameObject.activeSelf);
        Assert.False(s.pageTSFs[0].gameObject.activeSelf);
        Harness.Do("wait 1");
        Harness.Do("click nextButton");
        Harness.Do("wait 2");
        Assert.False(s.maskImage.gameObject.activeSelf);
        Assert.False(s.nextButton.gameObject.activeSelf);
        Harness.Do("click nextChapterButton");
        // The next-chapter button loads level 31, the first level of chapter 2, with the second
        // son unit.
        Assert.Equal(31, g.CurLevelId);
        Assert.Same(g.son2Unit, g.curUnit);
        Assert.False(Shown(s));
        Assert.True(Shown(g.playPanel));
        Harness.Do("touch Trap");
        Harness.Do("wait 0.5");
        Assert.True(g.resultPanel.buttonMain.gameObject.activeSelf);
        Assert.True(g.resultPanel.buttonWalkthrough.gameObject.activeSelf);
    }

    [Fact]
    public void LastChapterStoryEndsWithHomeRateAndWalkthroughAndPanelKeepsChapter3()
    {
        GameCtrl g = Play(90);
        StoryUI s = g.storyUI;
        Harness.Do("touch Goal");
        Harness.Do("wait 0.5");
        Harness.Do("click buttonStory");
        Harness.Do("wait 1");
        Harness.Do("click nextButton");
        Harness.Do("wait 2");
        Harness.Do("click nextButton");
        Harness.Do("wait 2");
        Assert.True(s.chapter3Root.activeSelf);
        Assert.True(s.pageTSFsC3[2].gameObject.activeSelf);
        // The last chapter's final page hides the next-chapter button and offers rate, walkthrough
        // and home instead.
        Assert.False(s.nextChapterButton.gameObject.activeSelf);
        Harness.Do("click rateButton");
        Harness.Do("click walkthroughButton");
        Assert.Equal(new[] { "market://details?id=com.example.puzzle", "https://bbs.3839.com/forum-12635.htm" },
            Engine.Printed.Where(l => l.StartsWith("open url: ")).Select(l => l.Substring(10)));
        Harness.Do("click homeButton");
        Assert.True(Shown(g.startPanel));
        Assert.False(Shown(s));
        Harness.Do("click button_start");
        // The level panel reopens on chapter 3, so its first item is level 61.
        Assert.Equal("61:61 *0", MenuTests.Items(g, 1));
    }
}
