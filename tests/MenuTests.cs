/*
 * Checks the main menu through the Play base class. Each test starts from a newly started game and
 * drives it with text commands through Do. It then checks the loaded level, which named objects
 * exist, and the captured console output, where the ad and URL messages appear.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void GameStartsAtTheMainMenuWithItsAds()
    {
        // Right after Game.Start the loaded level is 1 and time runs at normal speed.
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Ad: banner shown at place 0", Output.ToString());
        Assert.Contains("Ad: interstitial shown at place 3", Output.ToString());
    }

    [Fact]
    public void EscapeOpensTheExitPopUpOnlyInTheMenu()
    {
        Do("key escape");
        Assert.True(Find("PopUpSound").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("Ad: interstitial shown at place 1", Output.ToString());
        Do("click No");
        Assert.False(Shown("ExitPopUp"));
        // Reopening the pop-up and clicking Yes sets the engine's quit flag.
        Do("key escape", "click Yes");
        Assert.True(Engine.QuitRequested);

        Engine.QuitRequested = false;
        // Once in the showroom (level 2), escape leaves the level unchanged.
        Do("click Play", "click Go", "key escape");
        Assert.Equal(2, Application.loadedLevel);
        // Two escapes in the menu, none in the showroom.
        Assert.Equal(3, Output.ToString().Split("interstitial shown at place 1").Length);
    }

    [Fact]
    public void LinksOpenTheirUrlsAndTheStoreGrantsNothing()
    {
        Do("click MoreGames", "click Info", "link privacy", "click Close", "click Info", "link terms",
            "click RemoveAds", "click Restore");
        string output = Output.ToString();
        Assert.Contains("Open URL: https://example.com/more-games", output);
        Assert.Contains("Open URL: https://example.com/privacy", output);
        // Following the privacy link writes only the listed URL, never one containing old-privacy.
        Assert.DoesNotContain("old-privacy", output);
        Assert.Contains("Open URL: https://example.com/terms", output);
        Assert.Contains("remove_ads not paid", output);
        // Clicking RemoveAds and Restore saves nothing in PlayerPrefs.
        Assert.Empty(PlayerPrefs.All);
    }

    [Fact]
    public void HyperlinkNotListedOrNotInTheTextOpensNothing()
    {
        Do("click Info", "link faq", "link help");
        Assert.DoesNotContain("Open URL", Output.ToString());
    }

    [Fact]
    public void ChosenSceneLoadsBehindTheLoadingScreen()
    {
        // Clicking Go before Play does nothing: level 1 stays loaded and no Loading object
        // appears.
        Do("click Go");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Shown("Loading"));

        // Clicking Play sets a game mode of 5 back to 0.
        ConstantClass.gameMode = 5;
        Do("click Play");
        Assert.Equal(0, ConstantClass.gameMode);
        // Invoking onClick directly shows Loading at once, and one Engine.Frame of Game.FrameTime
        // then loads level 2.
        Find("Go").GetComponent<Button>().onClick.Invoke();
        Assert.True(Shown("Loading"));
        Engine.Frame(Game.FrameTime);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ButtonsGrowWhilePointedAt()
    {
        // After waiting 10, hovering scales Play to 1.15, and leaving returns it to 1, both to
        // three decimals.
        Do("wait 10", "hover Play");
        Assert.Equal(1.15f, Find("Play").transform.localScale.x, 3);
        Do("leave Play");
        Assert.Equal(1f, Find("Play").transform.localScale.x, 3);
    }
}
