/*
 * Drives the Selection scene's vehicle browser, purchase dialogs, colours, unlocks and level
 * toggles through commands, checking texts, visibility and saved prefs. Coins, owned trains,
 * unlocked levels and the game mode are given as prefs before the load, because the scene reads
 * them when it starts. Moving between trains shows a 0.3-second blackout; the new train appears
 * after 0.1 seconds, so tests wait at least 0.3 seconds before acting on it. A purchase changes
 * the saved coins, and every later check is made against the new total.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : SceneTest
{
    [Fact]
    public void NextAndPrevBrowseTheTrainsBehindTheBlackout()
    {
        // Next shows the blackout and the previous button at once, and the train swap follows 0.1
        // seconds later.
        Run("load Selection", "wait 0.1", "click VecicleSelectionController nextButtonPressed");
        Assert.True(Shown("BlackOut") && Shown("PrevButton"));

        Run("wait 0.1");
        Assert.True(Shown("Train1") && Shown("LockedMenu"));
        Assert.False(Shown("Train0"));
        // Train 1's speed, braking distance and price are filled in, and its select button shows
        // the price while the train is locked.
        Assert.Equal("140 km/h", Get<Text>("SpeedText").text);
        Assert.Equal("45 m", Get<Text>("BrakeText").text);
        Assert.Equal("500 Coins!", Get<Text>("PriceText").text);
        Assert.Equal("500", Get<Text>("SelectBtn").text);

        Run("wait 0.2");
        Assert.False(Shown("BlackOut"));

        // Two more steps reach the last train, index 3, which hides the next button.
        Run("click VecicleSelectionController nextButtonPressed", "click VecicleSelectionController nextButtonPressed", "wait 0.1");
        Assert.False(Shown("NextButton"));

        // Three steps back return to train 0, which is owned, so neither the previous button nor
        // the locked menu is shown.
        Run("click VecicleSelectionController prevButtonPressed", "click VecicleSelectionController prevButtonPressed",
            "click VecicleSelectionController prevButtonPressed", "wait 0.1");
        Assert.True(Shown("Train0") && Shown("NextButton"));
        Assert.False(Shown("PrevButton") || Shown("LockedMenu"));
    }

    [Fact]
    public void APurchaseSpendsTheCoinsAndTheNextIsJudgedOnWhatIsLeft()
    {
        // With 1200 coins and a price of 500, Yes leaves 700, saves Train1 as owned and relabels
        // the button Select.
        Run("pref TotalCoins 1200", "load Selection", "wait 0.1", "click VecicleSelectionController nextButtonPressed", "wait 0.3",
            "click VecicleSelectionController SelectedBtnClick");
        Assert.True(Shown("CanPurchaseDialog"));

        Run("click VecicleSelectionController YesBtnClick", "wait 0.1");
        Assert.False(Shown("CanPurchaseDialog"));
        Assert.Equal(700, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Train1"));
        Assert.Equal("Select", Get<Text>("SelectBtn").text);

        // The 700 coins left are not enough for train 2, so only the cannot-purchase dialog opens.
        Run("click VecicleSelectionController nextButtonPressed", "wait 0.3", "click VecicleSelectionController SelectedBtnClick");
        Assert.True(Shown("CannotPurchaseDialog"));
        Assert.False(Shown("CanPurchaseDialog"));

        Run("click VecicleSelectionController OkBtnClick");
        Assert.False(Shown("CannotPurchaseDialog"));
    }

    [Fact]
    public void CoinsEqualToThePriceDoNotBuyAndNoClosesTheDialog()
    {
        // 500 coins against a price of 500 is refused, so a purchase needs strictly more coins
        // than the price.
        Run("pref TotalCoins 500", "load Selection", "wait 0.1", "click VecicleSelectionController nextButtonPressed", "wait 0.3",
            "click VecicleSelectionController SelectedBtnClick");
        Assert.True(Shown("CannotPurchaseDialog"));

        // With 501 coins the purchase dialog opens, and No closes it without spending anything.
        Run("pref TotalCoins 501", "click VecicleSelectionController SelectedBtnClick", "click VecicleSelectionController NoBtnClick");
        Assert.False(Shown("CanPurchaseDialog"));
        Assert.Equal(501, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void AnOwnedTrainIsUnlockedOnTheNextVisitAndSelectingItOpensLevelSelection()
    {
        // Saving Train2 as 1 makes train 2 count as owned when the scene loads.
        Run("pref Train2 1", "load Selection", "wait 0.1", "click VecicleSelectionController nextButtonPressed", "wait 0.3",
            "click VecicleSelectionController nextButtonPressed", "wait 0.3");
        Assert.Equal("Select", Get<Text>("SelectBtn").text);

        // Selecting stores 2 both in the static field and in the saved pref. Level selection
        // appears between 0.4 and 0.5 seconds later.
        Run("click VecicleSelectionController SelectedBtnClick", "wait 0.4");
        Assert.Equal(2, SelectionManager.SELECTED_TRAIN);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentSelectedVehicleNum"));
        Assert.False(Shown("LevelSelection"));

        Run("wait 0.1");
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("VehicleSelectionCanvas"));
    }

    [Fact]
    public void AColourButtonPutsItsMaterialIntoEverySlotOfEveryPart()
    {
        // Red replaces every material slot: both of Part0's slots and all three of Part1's.
        Run("load Selection", "wait 0.1", "click VecicleSelectionController OnButtonClickToChangeColor Red");

        Assert.Equal(new[] { "Red", "Red" }, System.Array.ConvertAll(Get<Renderer>("Part0").materials, m => m.name));
        Assert.Equal(new[] { "Red", "Red", "Red" }, System.Array.ConvertAll(Get<Renderer>("Part1").materials, m => m.name));
    }

    [Fact]
    public void UnlockAllWorksOnlyWhenSaved()
    {
        // Without the UnlockAll pref, the same click leaves train 3 locked.
        Run("load Selection", "wait 0.1", "click VecicleSelectionController unlockAll");
        Assert.True(Get<LockController>("Train3").islocked);

        Run("pref UnlockAll 1", "click VecicleSelectionController unlockAll");
        Assert.DoesNotContain(new[] { "Train1", "Train2", "Train3" }, name => Get<LockController>(name).islocked);
    }

    [Fact]
    public void ChoicesAndTheVideoAdButton()
    {
        // Each select command stores its number in its static field, and the video-ad button only
        // logs that no ad or reward happens.
        string log = Run("load Selection", "click SelectionManager selectTrain 3", "click SelectionManager selectCart 2",
            "click SelectionManager selectEnvirnmnet 1", "click SelectionManager selectWeather 0", "click SelectionManager WatchVideoAd");

        Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { SelectionManager.SELECTED_TRAIN, SelectionManager.SELECTED_CART,
            SelectionManager.SELECTED_ENVIRNMENT, SelectionManager.SELECTED_WEATHER });
        Assert.Contains("ShowUnityAdIncentivized called; no ad is shown and no reward is given", log);
    }

    [Fact]
    public void LevelTogglesFollowTheSavedFlagsAndTheLastOpenOneIsOn()
    {
        // The pref keys are spelled as the scene reads them. Level1 is made non-interactable by
        // hand before any time passes.
        Run("pref levelTwo 1", "pref levelThere 1", "pref GameMode 1", "load Selection");
        Get<Toggle>("Level1").interactable = false;
        Run("wait 0.1");

        // Level 3 is the last unlocked level, so it is interactable and on. Level 2 stays off and
        // level 4 stays locked.
        Assert.True(Get<Toggle>("Level3").interactable && Get<Toggle>("Level3").isOn);
        Assert.False(Get<Toggle>("Level2").isOn || Get<Toggle>("Level4").interactable);

        Run("click LevelLockManager backToMain", "wait 0.1");
        Assert.Equal("MainMenu", EngineLoop.SceneName);
    }

    [Fact]
    public void InFreePlayNoLevelToggleIsSwitchedOn()
    {
        // Level 10 is free play, in which the toggles are set up but none is switched on.
        PlayerPositionManager.currentLevel = 10;
        Run("load Selection", "wait 0.1");

        Assert.True(Get<Toggle>("Level1").interactable);
        Assert.False(Get<Toggle>("Level1").isOn);
    }

    [Fact]
    public void TheStartedLevelKeepsOnlyItsRoute()
    {
        // Starting level 2 goes through the loading scene and reaches Gameplay by 1.3 seconds in
        // total.
        Run("pref GameMode 1", "load Selection", "wait 0.1", "click LevelLockManager startLevel 2", "click LevelLockManager LevelGoBtnClick",
            "wait 0.1");
        Assert.Equal("loading", EngineLoop.SceneName);

        Run("wait 1.2");
        Assert.Equal("Gameplay", EngineLoop.SceneName);
        Assert.True(Shown("Route2"));
        // The other routes are removed from the scene, not merely hidden. The junctions are
        // hidden, and level 2 saves RouteNo as 1.
        Assert.DoesNotContain(EngineLoop.Objects, o => o.name == "Route0" || o.name == "Route1");
        Assert.False(Shown("Junction0") || Shown("Junction1"));
        Assert.Equal(1, PlayerPrefs.GetInt("RouteNo"));
    }
}
