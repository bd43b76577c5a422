/*
 * Tests for the start, level, info and audio menus, run through the started scene with the same
 * click and wait commands the host uses. The tests check panel visibility, text fields, sound
 * source state, stored settings and the "open url" lines the engine prints. Items turns the level
 * grid into one string, so a single assertion can check ids, lock, video and star state together.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    internal static string Items(GameCtrl g, int count)
    {
        // Each item becomes "id:text" plus " lock", " video" or " *N" for N lit stars, joined with
        // "|"; for example, "1:1 *0|2:2 video|3: lock".
        return string.Join("|", Enumerable.Range(0, count).Select(i => g.levelPanel.gridTsf.GetChild(i).GetComponent<LevelItem>()).Select(i =>
            i.levelId + ":" + i.levelText.text + (i.lockObj.activeSelf ? " lock" : "") + (i.videoObj.activeSelf ? " video" : "")
            + (i.starRoot.gameObject.activeSelf ? " *" + i.stars.Count(s => s.activeSelf) : "")));
    }

    static AudioSource Source(int index)
    {
        // Index 0 is the music source; index 1 is the second source, which the tests check after a
        // click sound.
        return Singleton<SoundManager>.Instance.gameObject.GetComponents<AudioSource>()[index];
    }

    [Fact]
    public void StartShowsPanelMusicVersionAndTitle()
    {
        GameCtrl g = Harness.Start();
        StartUI s = g.startPanel;
        Assert.True(s.rootRect.gameObject.activeSelf);
        Assert.True(Source(0).isPlaying);
        Assert.Equal("bgm1", Source(0).clip.name);
        Assert.Equal("1.0.0_F", s.versionText.text);
        Assert.Equal("解谜小游戏", s.gameTitle.text);
        // With OpenFcm turned off, going to the level panel and back to the main menu makes the
        // version text drop its "_F" suffix.
        Object.FindObjectOfType<HYKBFcm>().OpenFcm = false;
        Harness.Do("click button_start");
        Harness.Do("click buttonMain");
        Assert.Equal("1.0.0", s.versionText.text);
    }

    [Fact]
    public void StartButtonOpensLevelPanelWithGuideAndMainGoesBack()
    {
        GameCtrl g = Harness.Start();
        LevelPanel p = g.levelPanel;
        Harness.Do("click button_start");
        Assert.False(g.startPanel.rootRect.gameObject.activeSelf);
        // Each chapter counts 30 levels and the total counts 90, all at zero stars for a new
        // player.
        Assert.Equal("章节1<size=25>(0/30)</size>", p.chapter1Text.text);
        Assert.Equal("章节3<size=25>(0/30)</size>", p.chapter3Text.text);
        Assert.Equal("(0/90)", p.totalStarText.text);
        Assert.Equal("1:1 *0|2:2 video|3: lock", Items(g, 3));
        Assert.False(p.guideMask.activeSelf);
        // The guide mask and both arrows appear only after a short wait, not on the same frame as
        // the click.
        Harness.Do("wait 0.1");
        Assert.True(p.guideMask.activeSelf);
        Assert.True(p.gridTsf.GetChild(0).GetComponent<LevelItem>().guideArrowLevel1.activeSelf);
        Assert.True(p.gridTsf.GetChild(1).GetComponent<LevelItem>().guideArrowLevel2.activeSelf);
        Harness.Do("click buttonMain");
        Assert.True(g.startPanel.rootRect.gameObject.activeSelf);
        Assert.False(p.rootRect.gameObject.activeSelf);
    }

    [Fact]
    public void ChapterButtonListsThatChapterAndMovesSelection()
    {
        GameCtrl g = Harness.Start();
        LevelPanel p = g.levelPanel;
        Harness.Do("click button_start");
        Harness.Do("click chapter2Btn");
        Assert.Equal("31: lock|32: lock", Items(g, 2));
        // The chosen chapter's image takes the selected sprite and the others go back to the
        // normal sprite.
        Assert.Same(p.chapterSelectSprite, p.chapter2SelectImage.sprite);
        Assert.Same(p.chapterNormalSprite, p.chapter1SelectImage.sprite);
    }

    [Fact]
    public void AudioButtonStopsAndResumesSoundAndKeepsSetting()
    {
        PlayPanel p = PlayTests.Play(2).playPanel;
        Harness.Do("click buttonAudio");
        // The tip click would play a sound, so the second source staying silent shows the effects
        // are muted too.
        Harness.Do("click buttonTip");
        Assert.False(Source(0).isPlaying);
        Assert.False(Source(1).isPlaying);
        Assert.Same(p.spriteAudioClose, p.buttonAudioImage.sprite);
        // The setting is stored as 0 or 1 under SOUND_OPEN, so it persists across sessions.
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND_OPEN"));
        Harness.Do("click buttonAudio");
        Assert.True(Source(0).isPlaying);
        Assert.Same(p.spriteAudioOpen, p.buttonAudioImage.sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND_OPEN"));
    }

    [Fact]
    public void InfoPanelShowsNameAndVersionAndOpensGroupOnce()
    {
        GameCtrl g = Harness.Start();
        Harness.Do("click button_info");
        Assert.Equal("PuzzleGame 1.0.0", g.infoPanel.nameVersionText.text);
        Harness.Do("click buttonQQ");
        // The group link must be opened exactly once for one click.
        Assert.Equal("open url: https://group.example/join", Assert.Single(Engine.Printed, l => l.StartsWith("open url")));
    }

    [Fact]
    public void RateShareWalkthroughAndMoreGamesOpenTheirPages()
    {
        GameCtrl g = Harness.Start();
        Harness.Do("click button_rate");
        Singleton<Main>.Instance.channelType = EChannelType.GooglePlay;
        Harness.Do("click button_rate");
        Harness.Do("click button_share");
        g.resultPanel.buttonWalkthrough.onClick.Invoke();
        g.levelPanel.buttonMore.onClick.Invoke();
        // The expected order is: the default rate page, the rate page after switching to
        // GooglePlay, then the walkthrough and more-games pages; share opens no URL of its own.
        Assert.Equal(new[] { "https://www.3839.com/a/117848.htm", "market://details?id=com.example.puzzle", "https://bbs.3839.com/forum-12635.htm", "https://games.example/more" },
            Engine.Printed.Where(l => l.StartsWith("open url: ")).Select(l => l.Substring(10)));
        // Share builds an Android intent whose text extra contains the rate page link and then
        // starts the activity.
        var share = AndroidJavaObject.Calls.Where(c => c.method == "putExtra" || c.method == "startActivity").ToList();
        Assert.Equal("android.intent.extra.TEXT", share[0].args[0]);
        Assert.Contains("https://www.3839.com/a/117848.htm", (string)share[0].args[1]);
        Assert.Equal("startActivity", share[1].method);
    }
}
