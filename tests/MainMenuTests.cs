/*
 * Drives the main menu through its SocailManager buttons, the translation controller and a logging
 * object, checking panels, saved prefs, volume, scene changes and log lines. A log check only sees
 * the output of the commands in its own Run call, because each call captures the console
 * separately. Going to the Selection scene takes one 0.1-second wait for the menu to start and 0.2
 * seconds after the click. The saved Menu and FreeMode values decide which view Selection opens
 * on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest
{
    [Fact]
    public void EachPanelOpensOverTheBlackoutWithTheClickSoundAndClosesTheOthers()
    {
        Run("load MainMenu", "wait 0.1");

        // The click sound must play on Sounds, and no "no receiver" line may appear, which means
        // the button name matched a handler.
        string log = Run("click SocailManager SettingsBtn");
        Assert.Contains("AudioSource.Play on Sounds", log);
        Assert.DoesNotContain("no receiver", log);
        Assert.True(Shown("BlackOut") && Shown("Settings"));

        // Opening a panel closes the one shown before it.
        Run("click SocailManager SocialBtnClick");
        Assert.True(Shown("SocialPanel"));
        Assert.False(Shown("Settings"));

        Run("click SocailManager LanguageBtnClicked");
        Assert.True(Shown("LangPanel"));
        Assert.False(Shown("SocialPanel"));

        // Each panel is closed here through its own close button.
        Run("click SocailManager CloseClicked", "click SocailManager SocialBtnClick", "click SocailManager ExitClicked",
            "click SocailManager SettingsBtn", "click SocailManager ExitSettings");
        Assert.False(Shown("LangPanel") || Shown("SocialPanel") || Shown("Settings"));
    }

    [Fact]
    public void LinksQuitAndStoreButtonsReachTheEngineAndTheAdService()
    {
        // Link, quit, rate and more-apps actions are only visible as log lines.
        string log = Run("load MainMenu", "click SocailManager openThisLink https://example.com/train",
            "click SocailManager quitGame", "click SocailManager RateUs", "click SocailManager MoreApps");

        Assert.Contains("asked to open https://example.com/train", log);
        Assert.Contains("Application.Quit", log);
        Assert.Contains("RateUsButtonPress called", log);
        Assert.Contains("MoreAppsButtonPress called", log);
    }

    [Fact]
    public void CareerOpensLevelSelectionAndItsBackButtonReturnsToTheMenu()
    {
        // Career saves Menu as 0, shows Loading and calls the start-button ad before Selection
        // loads.
        string log = Run("load MainMenu", "wait 0.1", "click SocailManager gotoLevel Selection");
        Assert.Contains("ShowStartButtonPressAdd called", log);
        Assert.True(Shown("Loading"));
        Assert.Equal(0, PlayerPrefs.GetInt("Menu"));

        Run("wait 0.2");
        Assert.Equal("Selection", EngineLoop.SceneName);
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("VehicleSelectionCanvas"));

        // Having come from Career, this back button leads to the main menu rather than the vehicle
        // view.
        Run("click SelectionManager BackToVehicleSelection", "wait 0.1");
        Assert.Equal("MainMenu", EngineLoop.SceneName);
    }

    [Fact]
    public void ShowroomOpensTheVehicleViewAndLevelSelectionGoesBackToIt()
    {
        // Showroom saves Menu as 1, so Selection opens on the vehicle view.
        Run("load MainMenu", "wait 0.1", "click SocailManager selectionMenu Selection", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("Menu"));
        Assert.True(Shown("VehicleSelectionCanvas") && Shown("Vehicle"));

        // Going back from level selection fades for between 0.4 and 0.5 seconds before the vehicle
        // view returns.
        Run("click LevelLockManager GoBtnClick", "click SelectionManager BackToVehicleSelection", "wait 0.4");
        Assert.True(Shown("BlackOut") && Shown("LevelSelection"));

        Run("wait 0.1");
        Assert.False(Shown("BlackOut") || Shown("LevelSelection"));
        Assert.True(Shown("VehicleSelectionCanvas") && Shown("Vehicle"));
    }

    [Fact]
    public void FreePlayGoesFromAnOwnedTrainStraightToGameplay()
    {
        // Free play saves FreeMode as 1. The first train is already owned, so selecting it goes
        // straight to loading.
        Run("load MainMenu", "wait 0.1", "click SocailManager startFreePlay Selection", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("FreeMode"));
        Assert.True(Shown("VehicleSelectionCanvas"));

        Run("click VecicleSelectionController SelectedBtnClick", "wait 0.1");
        Assert.Equal("loading", EngineLoop.SceneName);

        Run("wait 1.2");
        Assert.Equal("Gameplay", EngineLoop.SceneName);
        // Free play runs as level 10, which shows the same objective text as level 2.
        Assert.Equal(10, PlayerPositionManager.currentLevel);
        Assert.Equal("Take oil tanker train to the nearest station", Get<Text>("ObjectiveText").text);
    }

    [Fact]
    public void OnlyZeroAndOneChangeTheVolume()
    {
        Run("load MainMenu", "click SocailManager SoundON_OFF 0");
        Assert.Equal(0, AudioListener.volume);

        // A value of 5 leaves the volume at 0, so only 0 and 1 act.
        Run("click SocailManager SoundON_OFF 5");
        Assert.Equal(0, AudioListener.volume);

        Run("click SocailManager SoundON_OFF 1");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void ALanguageClickRefreshesShownTextsAndTextsShownLater()
    {
        // A language click saves its code and rewrites the texts already shown.
        Run("load MainMenu", "wait 0.1", "click TranslationController TranslationClick ES");
        Assert.Equal("ES", PlayerPrefs.GetString("LanguageText"));
        Assert.Equal("Jugar", Get<Text>("PlayText").text);

        // The settings title, shown only after the switch, also comes up in Spanish.
        Run("click SocailManager SettingsBtn");
        Assert.Equal("Ajustes", Get<Text>("SettingsTitle").text);

        // The unknown code XX leaves the Spanish texts in place. The sound choice is saved
        // separately as an integer.
        Run("click TranslationController TranslationClick XX", "click TranslationController TranslationSound 2");
        Assert.Equal("Jugar", Get<Text>("PlayText").text);
        Assert.Equal(2, PlayerPrefs.GetInt("LanguageSound"));
    }

    [Fact]
    public void TheSavedLanguageIsAppliedWhenTheMenuOpens()
    {
        // The saved code is applied while the menu loads, with no wait needed.
        Run("pref LanguageText ES", "load MainMenu");

        Assert.Equal("Jugar", Get<Text>("PlayText").text);
    }

    [Fact]
    public void TestingLogsAwakeStartAndEveryUpdate()
    {
        string log = Run("load MainMenu", "wait 0.3");

        // Over 0.3 seconds, awake and start each log once and update logs three times.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "Inside awake"));
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "Inside start"));
        Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(log, "Inside update").Count);
    }
}
