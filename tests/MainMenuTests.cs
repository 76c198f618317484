/*
 * Tests for the main menu scene, each run from the fresh start that Play's constructor sets up: a
 * new temp prefs file, console output captured, the singletons cleared and the host started. Each
 * test drives the UI through text commands passed to Do, then checks which objects are active,
 * what was printed, the singletons' fields and the saved prefs file. The tests share static state,
 * so Play turns off parallel test runs and each constructor clears that state first.
 */
using System.IO;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void MenuOpensWithBannerAndSavesTheVisit()
    {
        Assert.True(Shown("mainMenu"));
        Assert.False(Shown("levelSelection") || Shown("exitDial") || Shown("HelpScreen") || Shown("rateUsDial"));
        Assert.True(ConsoliAds.Instance.bannerShown);
        // Printed returns everything written since construction, so this checks the ad output from
        // the first menu load.
        Assert.Contains("Ads: sequence 0", Printed());
        // The first menu load already writes the visit counter to disk as 1.
        Assert.Contains("rateUs=1", File.ReadAllText(prefsFile));
    }

    [Fact]
    public void RateUsPromptFollowsTheVisitCount()
    {
        // The second visit makes the counter 2, and the rate dialog appears.
        VisitMenu();
        Assert.True(Shown("rateUsDial"));
        // While the dialog is open, clicks on the menu beneath it do nothing, so isRate stays 0.
        Do("click MainMenuUI Play", "click MainMenuUI Help", "click MainMenuUI RateUs");
        Assert.False(Shown("levelSelection") || Shown("HelpScreen"));
        Assert.Equal(0, Prefs.isRate);
        Do("click MainMenuUI RateUsLater");
        VisitMenu();
        Assert.True(Shown("rateUsDial"));
        Do("click MainMenuUI RateUsNow");
        // Trace of the counter: the start makes it 1, the visits before this loop make it 2 and 3,
        // and the loop's four visits make it 4 through 7, with no dialog shown.
        for (int visit = 3; visit < 7; visit++)
        {
            VisitMenu();
            Assert.False(Shown("rateUsDial"));
        }
        // The eighth visit sets the counter to 8, and the dialog shows again.
        VisitMenu();
        Assert.Equal(8, Prefs.RateUs);
        Assert.True(Shown("rateUsDial"));
    }

    [Fact]
    public void LevelSelectionShowsUnlockedLevels()
    {
        // Unlocking up to 3 leaves Level3 enabled with a transparent lock, and Level4 disabled
        // with the lock sprite.
        Prefs.LevelUnlock = 3;
        Do("click MainMenuUI Play");
        Assert.True(Shown("levelSelection"));
        Assert.False(Shown("mainMenu"));
        Assert.True(C<UnityEngine.UI.Button>("Level3").enabled);
        Assert.Equal(0, O("Level3").transform.FindChild("Lock").GetComponent<UnityEngine.UI.Image>().color.a);
        Assert.False(C<UnityEngine.UI.Button>("Level4").enabled);
        Assert.Equal("lock", O("Level4").transform.FindChild("Lock").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // A click on a disabled button only prints a message and leaves the selection screen open.
        Do("click levelSelection Level4");
        Assert.Contains("Level4 is disabled", Printed());
        Assert.True(Shown("levelSelection"));
        Do("click MainMenuUI CloseLevelSelection");
        Assert.True(Shown("mainMenu") && !Shown("levelSelection"));
        // The career button's argument becomes the game mode.
        Do("click MainMenuUI careerLevelSelection 2");
        Assert.True(Shown("levelSelection"));
        Assert.Equal(2, Game.selectedMode);
        Do("click MainMenuUI CloseCareerLevel", "click MainMenuUI careerLevelSelection 1");
        Assert.Equal(1, Prefs.Level);
        Assert.NotNull(O("GameLogic"));
    }

    [Fact]
    public void ChoosingALevelSavesItAndLoadsGamePlay()
    {
        Do("click MainMenuUI Play", "click levelSelection Level1");
        Assert.Equal(1, Game.selectedMode);
        Assert.Equal(1, Prefs.Level);
        Assert.Contains("Loaded scene GamePlay", Printed());
        Assert.Contains("level=1", File.ReadAllText(prefsFile));
    }

    [Fact]
    public void LevelButtonsSetLevelAndMode()
    {
        // Unlocking up to 8 enables both Level6 and Level8.
        Prefs.LevelUnlock = 8;
        Do("click MainMenuUI Play", "click levelSelection Level6");
        Assert.Equal(6, Prefs.Level);
        // Level6 switches the mode to 2; the mode is set back to 1 by hand before Level8 is
        // chosen.
        Assert.Equal(2, Game.selectedMode);
        Game.selectedMode = 1;
        VisitMenu();
        // This second visit opens the rate dialog, which must be closed before Play responds.
        Do("click MainMenuUI RateUsLater", "click MainMenuUI Play", "click levelSelection Level8");
        Assert.Equal(8, Prefs.Level);
        Assert.Equal(1, Game.selectedMode);
    }

    [Fact]
    public void RatingAndFeedbackOpenTheirAddresses()
    {
        Do("click MainMenuUI RateUs");
        Assert.Equal(1, Prefs.isRate);
        Assert.Contains("OpenURL https://example.com/rate", Printed());
        // After rating, isRate is 1, so the second visit shows no rate dialog and SendEmail can be
        // reached.
        VisitMenu();
        Do("click MainMenuUI SendEmail");
        Assert.False(Shown("rateUsDial"));
        Assert.Contains("OpenURL mailto:support@example.com?subject=Feeback&body=", Printed());
    }

    [Fact]
    public void HelpExitAndMenuAnimation()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Do("click MainMenuUI Help");
        Assert.True(Shown("HelpScreen"));
        Do("click MainMenuUI CloseHelp", "key Escape");
        Assert.True(Shown("exitDial") && !Shown("HelpScreen"));
        // MoreFun does nothing while the exit dialog is open; it works only after NoExit closes
        // that dialog.
        Do("click MainMenuUI MoreFun");
        Assert.DoesNotContain("more-games", Printed());
        Do("click MainMenuUI NoExit", "click MainMenuUI MoreFun", "click MainMenuUI Open");
        Assert.Contains("OpenURL https://example.com/more-games", Printed());
        Assert.Equal("MainMenu 1", C<Animator>("MainMenuUI").state);
        Do("click MainMenuUI Close", "click MainMenuUI Exit");
        Assert.Equal("MainMenu 2", C<Animator>("MainMenuUI").state);
        Assert.True(Shown("exitDial"));
        Do("click MainMenuUI YesExit");
        Assert.True(quit);
    }

    [Fact]
    public void RemoveAdsStaysUnpaidUntilTheMarketPays()
    {
        // With MarketPays false, a purchase starts but the item is not granted and the banner
        // stays.
        Do("click MainMenuUI RemoveAds", "click MainMenuUI Restore");
        Assert.Contains("OnMarketPurchaseStarted: cts_unlock_remove_ads", Printed());
        Assert.False(PlayerPrefsX.GetBool("cts_unlock_remove_ads"));
        Assert.True(ConsoliAds.Instance.bannerShown);
        SoomlaStore.MarketPays = true;
        Do("click MainMenuUI RemoveAds");
        Assert.True(PlayerPrefsX.GetBool("cts_unlock_remove_ads"));
        Assert.False(ConsoliAds.Instance.bannerShown);
        // Once the item is paid for, pausing a level shows no banner and prints no ad output.
        VisitMenu();
        StartLevel(3);
        Do("click GameLogic OnGamePause", "wait 0.5");
        Assert.False(ConsoliAds.Instance.bannerShown);
        Assert.DoesNotContain("Ads: sequence", Printed());
    }

    [Fact]
    public void ProgressSurvivesARestartAndResetClearsIt()
    {
        Prefs.LevelUnlock = 4;
        Prefs.Score = 9;
        Prefs.CarrerMode = 2;
        Prefs.isRate = 1;
        Prefs.Level = 3;
        Game.remove_ads();
        PlayerPrefs.Save();
        // Restart clears the singletons and reads the prefs back from the file; RateUs is 1 from
        // the first menu visit.
        Restart();
        Assert.Equal((4, 9, 2, 1, 3, 1), (Prefs.LevelUnlock, Prefs.Score, Prefs.CarrerMode, Prefs.isRate, Prefs.Level, Prefs.RateUs));
        Assert.True(PlayerPrefsX.GetBool("cts_unlock_remove_ads", false));
        // Reset clears the prefs, so the next restart reads the default values and no remove-ads
        // flag.
        Prefs.Reset();
        Restart();
        Assert.Equal((1, 0, 0, 0, 1, 0), (Prefs.LevelUnlock, Prefs.Score, Prefs.CarrerMode, Prefs.isRate, Prefs.Level, Prefs.RateUs));
        Assert.False(PlayerPrefsX.GetBool("cts_unlock_remove_ads", false));
    }

    [Fact]
    public void AdSdkErrorReadsCodeAndDescription()
    {
        // ToString joins the code and the description with " : ".
        Assert.Equal("508 : Init failed", new SupersonicError(508, "Init failed").ToString());
    }
}
