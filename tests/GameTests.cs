/*
 * Drives the game through Game.Launch and Game.Run as a player would, then checks the returned
 * status lines, the captured console output and the engine's live objects. Each test starts with
 * the saved prefs file deleted and console output redirected, then launches afresh, so it begins
 * on the main menu with default settings and an empty log. ToMatch walks from the main menu to the
 * match, and AdsShown counts interstitials in the log. Most checks match a substring of the
 * status; "panels= " with its trailing space means no panel is active, because the next field
 * follows directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using admob;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Holds only what the game writes itself, such as ad, quit, open and "cannot run" lines; the
    /// statuses returned by Run are not printed here.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Must come before Launch, which reads the prefs back from this file; otherwise settings
        // stored by an earlier test would carry over.
        File.Delete("PlayerPrefs.txt");
        // Redirected before launching so that output written during launch is captured too.
        Console.SetOut(output);
        Game.Launch();
    }

    /// <summary>
    /// Three clicks, each followed by a frame; returns the status of the first match frame. The
    /// last click also shows an interstitial, as the opponent test counts one ad.
    /// </summary>
    static string ToMatch()
    {
        Game.Run("click MainMenuScript.launchGame");
        Game.Run("click TeamPlayerScript.nextScreen");
        return Game.Run("click TeamOpponentScript.nextScreen");
    }

    int AdsShown()
    {
        // Splitting on the phrase gives one more piece than there are occurrences: two ads give
        // three pieces, so the result is 2.
        return output.ToString().Split("interstitial ad shown").Length - 1;
    }

    /// <summary>
    /// First throws if no live object has a T.
    /// </summary>
    static T Find<T>() where T : Component
    {
        return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    [Fact]
    public void Launch_StoresDefaultsOnceStartsMusicAndAds()
    {
        var status = Game.Run("frame");
        Assert.Contains("music=on", status);
        Assert.Contains("prefs: background=1 sound=1", status);
        Assert.Contains(AdManager.Instance.gameObject, Engine.objects);
        Assert.Equal("test-banner-id", Admob.Instance().bannerId);
        Assert.Equal("test-interstitial-id", Admob.Instance().interstitialId);
        Assert.True(Admob.Instance().isInterstitialReady());

        // Switching both settings off and relaunching reads them back from the file: music stays
        // off and the stored 0s are not reset to the defaults.
        Game.Run("toggle music off");
        Game.Run("toggle sound off");
        status = Game.Launch();
        Assert.Contains("music=off", status);
        Assert.Contains("prefs: background=0 sound=0", status);
    }

    [Fact]
    public void Music_FollowsTheSettingEachFrame()
    {
        // The pref is set directly with no click, so music changing on the next frame shows that
        // it is checked every frame.
        PlayerPrefs.SetInt("background", 0);
        Assert.Contains("music=off", Game.Run("frame"));
        PlayerPrefs.SetInt("background", 1);
        Assert.Contains("music=on", Game.Run("frame"));
    }

    [Fact]
    public void MainMenu_OpensWithPanelsHiddenAndBannerTopRight()
    {
        // Opening Settings, leaving and coming back rebuilds the main menu with both panels hidden
        // again.
        Game.Run("click MainMenuScript.SettingsMenuShow");
        Game.Run("click MainMenuScript.launchGame");
        var status = Game.Run("click TeamPlayerScript.previousScreen");
        Assert.StartsWith("SCENE1_Main_Menu timeScale=1 music=on panels= ", status);
        Assert.Contains("banners=defaultBanner@TOP_RIGHT", status);
    }

    [Fact]
    public void BackKey_ClosesSettingsElseOpensExit()
    {
        // The first Escape closes the open Settings panel; the second, with nothing open, opens
        // Exit.
        Game.Run("click MainMenuScript.SettingsMenuShow");
        Assert.Contains("panels= ", Game.Run("key Escape"));
        Assert.Contains("panels=Exit ", Game.Run("key Escape"));
    }

    [Fact]
    public void Panels_ShowAndHide()
    {
        Assert.Contains("panels=Settings ", Game.Run("click MainMenuScript.SettingsMenuShow"));
        // Panels are listed in creation order, Settings then Exit, not in the order they were
        // shown.
        Assert.Contains("panels=Settings,Exit ", Game.Run("click MainMenuScript.ExitMenuShow"));
        Assert.Contains("panels=Exit ", Game.Run("click MainMenuScript.SettingsMenuHide"));
        Assert.Contains("panels= ", Game.Run("click MainMenuScript.ExitMenuHide"));
    }

    [Fact]
    public void Toggles_ShowTheSavedStateAndStoreTheSwitch()
    {
        var music = Find<ToggleMusic>().GetComponent<Toggle>();
        var sound = Find<ToggleSound>().GetComponent<Toggle>();
        Assert.True(music.isOn && sound.isOn);
        // The toggle's "Off" graphic is disabled while the setting is on and enabled while it is
        // off.
        Assert.False(music.targetGraphic.enabled);

        Assert.Contains("music=off", Game.Run("toggle music off"));
        Assert.True(music.targetGraphic.enabled);
        Assert.Contains("sound=0", Game.Run("toggle sound off"));
        var status = Game.Run("toggle music on");
        Assert.Contains("music=on", status);
        Assert.Contains("background=1", status);
        Assert.False(music.targetGraphic.enabled);
    }

    [Fact]
    public void MusicAndSoundButtons_StoreTheSettingAndTheMusicFollows()
    {
        // Matching the full tail of the status also pins the order of its fields.
        Assert.Contains("music=off panels= flags= banners=defaultBanner@TOP_RIGHT prefs: background=0 sound=1", Game.Run("click MainMenuScript.MusicTurnOff"));
        Assert.Contains("music=on panels= flags= banners=defaultBanner@TOP_RIGHT prefs: background=1 sound=1", Game.Run("click MainMenuScript.MusicTurnOn"));
        Assert.Contains("prefs: background=1 sound=0", Game.Run("click MainMenuScript.SoundTurnOff"));
        Assert.Contains("prefs: background=1 sound=1", Game.Run("click MainMenuScript.SoundTurnOn"));
    }

    [Fact]
    public void Exit_ShowsTheExitAdThenQuits()
    {
        Game.Run("click MainMenuScript.exitGame");
        // The ad line comes before "quit", so the ad is shown before quitting; "\r" is removed so
        // Windows line endings still match.
        Assert.EndsWith("interstitial ad shown\nquit\n", output.ToString().Replace("\r", ""));
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void Play_OpensTheTeamPicker()
    {
        Assert.StartsWith("SCENE2_Select_Player", Game.Run("click MainMenuScript.launchGame"));
    }

    [Fact]
    public void Links_OpenTheirAddressesAndRateAndExitQuits()
    {
        Game.Run("click MainMenuScript.rateGame");
        Game.Run("click MainMenuScript.moreGames");
        Game.Run("click MainMenuScript.privacyPolicy");
        Assert.False(Application.hasQuit);
        // Only this link also quits; the three clicks before it leave the game running.
        Game.Run("click MainMenuScript.rateGameAndExit");
        Assert.True(Application.hasQuit);
        var lines = output.ToString().Split('\n').Where(l => l.StartsWith("open ")).ToArray();
        Assert.Equal(new[] {
            "open market://details?id=com.example.soccerleague",
            "open http://play.google.com/store/apps/developer?id=Sample+Dev+Team",
            "open https://facebook.com",
            "open market://details?id=com.example.soccerleague" }, lines);
    }

    [Fact]
    public void TeamPicker_ShowsAndSavesTheTeamAndMovesOn()
    {
        var status = Game.Run("click MainMenuScript.launchGame");
        // Team id 0 shows flag_01 and id 1 shows flag_02.
        Assert.Contains("flags=flag_01 ", status);
        Assert.Contains("selected_team_player=uniform_argentina selected_team_player_id=0", status);
        status = Game.Run("click TeamPlayerScript.arrowRightPress");
        Assert.Contains("flags=flag_02 ", status);
        Assert.Contains("selected_team_player=uniform_belgium selected_team_player_id=1", status);
        Assert.StartsWith("SCENE3_Select_Opponent", Game.Run("click TeamPlayerScript.nextScreen"));
    }

    [Fact]
    public void OpponentPicker_ShowsTheTeamSavesTheOpponentAndStartsTheMatch()
    {
        Game.Run("click MainMenuScript.launchGame");
        Game.Run("click TeamPlayerScript.arrowRightPress");
        var status = Game.Run("click TeamPlayerScript.nextScreen");
        // With the player on id 1, the opponent screen opens on id 2 and shows both flags.
        Assert.Contains("flags=flag_02,flag_03 ", status);
        Assert.Contains("selected_team_opponent=uniform_brazil selected_team_opponent_id=2", status);
        status = Game.Run("click TeamOpponentScript.arrowRightPress");
        Assert.Contains("flags=flag_02,flag_04 ", status);
        Assert.Contains("selected_team_opponent=uniform_chile selected_team_opponent_id=3", status);
        Assert.StartsWith("SCENE2_Select_Player", Game.Run("click TeamOpponentScript.previousScreen"));

        Game.Run("click TeamPlayerScript.nextScreen");
        status = Game.Run("click TeamOpponentScript.nextScreen");
        Assert.StartsWith("SCENE4_Football_Match", status);
        // Entering the match removes the banner and shows one interstitial.
        Assert.Contains("banners= ", status);
        Assert.Equal(1, AdsShown());
    }

    [Fact]
    public void Pickers_WrapAtBothEnds()
    {
        Game.Run("click MainMenuScript.launchGame");
        var status = Game.Run("click TeamPlayerScript.arrowLeftPress");
        // Ids run from 0 to 15: left from 0 wraps to 15, and right from 15 returns to 0.
        Assert.Contains("selected_team_player=uniform_wales selected_team_player_id=15", status);
        Assert.Contains("flags=flag_16 ", status);
        Assert.Contains("selected_team_player_id=0", Game.Run("click TeamPlayerScript.arrowRightPress"));

        Game.Run("click TeamPlayerScript.nextScreen");
        Game.Run("click TeamOpponentScript.arrowLeftPress");
        Game.Run("click TeamOpponentScript.arrowLeftPress");
        status = Game.Run("click TeamOpponentScript.arrowLeftPress");
        // The player is back on id 0 while the opponent has wrapped round to 15.
        Assert.Contains("flags=flag_01,flag_16 ", status);
        Assert.Contains("selected_team_opponent=uniform_wales selected_team_opponent_id=15", status);
        Assert.Contains("selected_team_opponent_id=0", Game.Run("click TeamOpponentScript.arrowRightPress"));
    }

    [Fact]
    public void Interstitial_ShowsAReadyAdAndLoadsANewOneWhenItCloses()
    {
        Game.Run("click AdManager.ShowVideo");
        Assert.Equal(1, AdsShown());
        // The ad closes as soon as it shows, and a new one is ready again right after, without
        // quitting.
        Assert.True(Admob.Instance().isInterstitialReady());
        Assert.False(Application.hasQuit);
    }

    [Fact]
    public void Banners_ShowWhereAskedAndAreRemoved()
    {
        // Each call moves the single "defaultBanner" entry, so only its position changes.
        Assert.Contains("banners=defaultBanner@TOP_CENTER ", Game.Run("click AdManager.ShowBanner"));
        Assert.Contains("banners=defaultBanner@BOTTOM_CENTER ", Game.Run("click AdManager.ShowBannerBottom"));
        Assert.Contains("banners=defaultBanner@TOP_RIGHT ", Game.Run("click AdManager.ShowBannerTop"));
        Assert.Contains("banners= ", Game.Run("click AdManager.removeBanner"));
    }

    [Fact]
    public void PauseMenu_FreezesAndResumesTheMatch()
    {
        ToMatch();
        // "abc" fills the method's string parameter; pausing freezes time and shows the second ad,
        // after the one shown on entering the match.
        var status = Game.Run("click PauseMenuScript.showPauseMenu abc");
        Assert.Contains("timeScale=0 music=on panels=PauseMenu ", status);
        Assert.Equal(2, AdsShown());
        Assert.Contains("timeScale=1 music=on panels= ", Game.Run("click PauseMenuScript.resumeGame"));
        Game.Run("click PauseMenuScript.showPauseMenu abc");
        // Restarting reloads the match scene with time running and every panel hidden.
        Assert.StartsWith("SCENE4_Football_Match timeScale=1 music=on panels= ", Game.Run("click PauseMenuScript.restartGame"));
        Game.Run("click PauseMenuScript.showPauseMenu abc");
        Assert.StartsWith("SCENE1_Main_Menu timeScale=1", Game.Run("click PauseMenuScript.goToMainMenu"));
        ToMatch();
        Game.Run("click PauseMenuScript.exitGame");
        Assert.True(Application.hasQuit);
    }

    [Theory]
    [InlineData("WinMenu", 1)]
    [InlineData("LoseMenu", 0)]
    public void EndMenus_KeepTheTimeScaleAndBringItBack(string menu, int adsOnShow)
    {
        var script = menu + "Script.";
        Assert.Contains("timeScale=1 music=on panels= ", ToMatch());
        // In a match with no menu showing, Escape opens nothing.
        Assert.Contains("panels= ", Game.Run("key Escape"));

        // The win menu shows an ad when it opens and the lose menu does not, as given by
        // adsOnShow.
        var status = Game.Run("click " + script + "showPauseMenu abc");
        Assert.Contains("timeScale=0 music=on panels=" + menu + " ", status);
        Assert.Equal(1 + adsOnShow, AdsShown());
        Assert.Contains("timeScale=1 music=on panels= ", Game.Run("click " + script + "resumeGame"));

        Game.Run("click " + script + "showPauseMenu abc");
        Assert.StartsWith("SCENE1_Main_Menu timeScale=1", Game.Run("click " + script + "goToMainMenu"));
        ToMatch();
        Game.Run("click " + script + "showPauseMenu abc");
        Assert.StartsWith("SCENE4_Football_Match timeScale=1 music=on panels= ", Game.Run("click " + script + "restartGame"));

        Game.Run("click " + script + "showPauseMenu abc");
        var ads = AdsShown();
        // Escape with the menu showing keeps it open and time frozen, and counts adsOnShow more
        // ads.
        Assert.Contains("timeScale=0 music=on panels=" + menu + " ", Game.Run("key Escape"));
        Assert.Equal(ads + adsOnShow, AdsShown());
        Assert.Contains("timeScale=1 music=on panels= ", Game.Run("click " + script + "resumeGame"));
        Game.Run("click " + script + "exitGame");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void PassButton_TouchEndingOnItSetsTheFlagOthersClearIt()
    {
        ToMatch();
        // A touch ending inside the button sets the flag; one beginning there, or ending outside,
        // clears it.
        Assert.Contains("pass=True", Game.Run("touch ended 850 100"));
        Assert.Contains("pass=False", Game.Run("touch began 850 100"));
        Game.Run("touch ended 850 100");
        Assert.Contains("pass=False", Game.Run("touch ended 10 10"));
        // A click sets the flag after a frame whose touch ended, but not after one whose touch
        // began.
        Assert.Contains("pass=True", Game.Run("click Pass_Script.passButtonPress"));
        Game.Run("touch began 10 10");
        Assert.Contains("pass=False", Game.Run("click Pass_Script.passButtonPress"));
    }
}
