/*
 * Drives the loading and Gameplay scenes through text commands passed to Run, then checks what is
 * shown, where objects sit and what was saved at each moment. Every test starts from SceneTest's
 * fresh state: nothing saved, full volume, level 0 and English. A test that needs another level
 * therefore sets PlayerPositionManager.currentLevel before its "load" command. Waits add up across
 * Run calls within one test, so each asserted moment is the sum of the waits before it. Shown and
 * Get look objects up by name in whatever scene is loaded at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : SceneTest
{
    [Fact]
    public void LoadingShowsOneFactFollowsTheLoadAndOpensGameplay()
    {
        Run("load loading", "wait 0.1");
        // Exactly one of the five fact objects may be visible after 0.1 seconds, whichever one it
        // is.
        Assert.Single(new[] { "Fact1", "Fact2", "Fact3", "Fact4", "Fact5" }, name => Shown(name));

        Run("wait 0.4");
        // At 0.5 seconds in total the slider must read 0.4, compared to three decimal places.
        Assert.Equal(0.4f, Get<Slider>("LoadingSlider").value, 3);

        Run("wait 0.4");
        // The scene is still loading at 0.9 seconds and is Gameplay at 1.0 seconds, which pins the
        // switch into that last 0.1-second step.
        Assert.Equal("loading", EngineLoop.SceneName);
        Run("wait 0.1");
        Assert.Equal("Gameplay", EngineLoop.SceneName);
    }

    [Fact]
    public void ALevelPlacesThePlayerAndSwitchesItsObjects()
    {
        // The level is set before the load so the scene reads level 2 when it starts.
        PlayerPositionManager.currentLevel = 2;
        Run("load Gameplay", "wait 0.1");

        // Level 2 puts the player at z 200, turned 180 degrees about the vertical axis.
        Assert.Equal(new Vector3(0, 0, 200), Commands.Find("Player").transform.position);
        Assert.Equal(180, Commands.Find("Player").transform.rotation.eulerAngles.y);
        // Only level 2's start objects and items stay active, and Hands is shown because 1stLogin
        // has not been saved.
        Assert.False(Shown("Position0") || Shown("Position1"));
        Assert.True(Shown("Level2Start") && Shown("LevelItems2") && Shown("Hands"));
        Assert.False(Shown("Level2Next") || Shown("LevelItems0") || Shown("LevelItems1"));
        Assert.Equal("Take oil tanker train to the nearest station", Get<Text>("ObjectiveText").text);

        // The objective panel is still hidden at 2.0 seconds in total (0.1 + 1.9) and appears by
        // 2.1 seconds.
        Run("wait 1.9");
        Assert.False(Shown("Objective"));
        Run("wait 0.1");
        Assert.True(Shown("Objective"));
    }

    [Fact]
    public void TheHandsStayHiddenOnceTheFirstLoginIsSaved()
    {
        // "pref" saves 1stLogin as 1 before the scene loads, which is what hides the hands in this
        // test.
        Run("pref 1stLogin 1", "load Gameplay", "wait 0.1");

        Assert.False(Shown("Hands"));
    }

    [Fact]
    public void TheLevelZeroIntroEndsByTheButton()
    {
        // The constructor's level 0 selects the intro's objective text.
        Run("load Gameplay", "wait 0.1");
        Assert.Equal("your Driver is ready to go. Now take engine to the Oil Tank Station", Get<Text>("ObjectiveText").text);

        // ButtonClick starts a fade that shows BlackOut within 0.1 seconds and clears it by 0.6
        // seconds, swapping Level0Start for Level0Next.
        Run("click PlayerPositionManager ButtonClick", "wait 0.1");
        Assert.True(Shown("BlackOut"));

        Run("wait 0.5");
        Assert.False(Shown("BlackOut") || Shown("Level0Start"));
        Assert.True(Shown("Level0Next"));

        // The objective returns at 2.6 seconds. At 7.6 seconds the hands are hidden and 1stLogin
        // has been saved, the state the test above starts from.
        Run("wait 2");
        Assert.True(Shown("Objective"));

        Run("wait 5");
        Assert.False(Shown("Hands"));
        Assert.Equal(1, PlayerPrefs.GetInt("1stLogin"));
    }

    [Fact]
    public void TheLevelZeroIntroEndsWhenTheDriverAnimationFinishes()
    {
        // Setting the Driver's state to Finished leads to the same blackout as pressing the
        // button.
        Run("load Gameplay", "wait 0.1", "set Driver state Finished", "wait 0.1");

        Assert.True(Shown("BlackOut"));

        // The log of the following second must contain nothing with Finished in it, and the
        // blackout has cleared by its end.
        Assert.DoesNotContain("Finished", Run("wait 1"));
        Assert.False(Shown("BlackOut"));
    }

    [Fact]
    public void LevelOneSwapsItsObjectsAfterTheSecondTap()
    {
        PlayerPositionManager.currentLevel = 1;
        // ButtonClick2 is level 1's second tap. It fades like level 0's button, but it also hides
        // TapButton2.
        Run("load Gameplay", "wait 0.1", "click PlayerPositionManager ButtonClick2");
        Assert.True(Shown("BlackOut"));

        Run("wait 0.5");
        Assert.False(Shown("BlackOut") || Shown("TapButton2") || Shown("Level1Start"));
        Assert.True(Shown("Level1Next"));

        // HideO shows the objective and hides its background panel.
        Run("wait 2", "click PlayerPositionManager HideO");
        Assert.True(Shown("Objective"));
        Assert.False(Shown("BgObjective"));
    }

    [Fact]
    public void TheStartCutsceneEndsInTheObjective()
    {
        // Level 5 runs the start cutscene, so the main camera, the train controls and the inner
        // camera stay off until the player confirms with OK.
        PlayerPositionManager.currentLevel = 5;
        Run("load Gameplay", "wait 0.1");
        Assert.False(Shown("MainCam") || Shown("TrainControls") || Shown("InnerCamDB"));

        // BlackOut and IntroCam are both shown 0.7 seconds after the OK click. By 0.8 seconds they
        // give way to the gameplay cameras and controls, and the objective follows 1 second later.
        Run("click PassengerPickHandler OkBtnClick", "wait 0.7");
        Assert.True(Shown("BlackOut") && Shown("IntroCam"));

        Run("wait 0.1");
        Assert.False(Shown("BlackOut") || Shown("IntroCam"));
        Assert.True(Shown("MainCam") && Shown("TrainControls") && Shown("InnerCamDB"));
        Assert.False(Shown("Objective"));

        Run("wait 1");
        Assert.True(Shown("Objective"));
    }

    [Fact]
    public void AnimStopEndsTheCutsceneAfterThreeSeconds()
    {
        PlayerPositionManager.currentLevel = 5;
        // After AnimStop, the blackout must not have appeared at 2.9 seconds but must be shown at
        // 3.0 seconds.
        Run("load Gameplay", "wait 0.1", "click PassengerPickHandler AnimStop", "wait 2.9");
        Assert.False(Shown("BlackOut"));

        Run("wait 0.1");
        Assert.True(Shown("BlackOut"));
    }

    [Fact]
    public void WithNoStartAnimTheCamerasAndControlsAreOnFromTheStart()
    {
        Run("load Gameplay");
        // The flag is set after the load but before any time passes, so the cameras and controls
        // are on at the first check.
        Get<PassengerPickHandler>("PassengerPickHandler").NoStartAnim = true;
        Run("wait 0.1");

        Assert.True(Shown("MainCam") && Shown("TrainControls") && Shown("InnerCamDB"));
    }

    [Fact]
    public void EachCrossingLightsTheSignalOfItsSide()
    {
        Run("load Gameplay", "wait 0.1");

        // Crossing 0 lights only its left signal and crossing 1 only its right one.
        Assert.True(Shown("Crossing0Left") && Shown("Crossing1Right"));
        Assert.False(Shown("Crossing0Right") || Shown("Crossing1Left"));
    }

    [Fact]
    public void TheJunctionSliderSnapsAndLightsItsLamp()
    {
        // -0.7 snaps to -1, turns the left lamp green and the centre lamp red, and sets moveLeft.
        Run("load Gameplay", "wait 0.1", "set JunctionSlider value -0.7", "wait 0.1");
        SliderControler junction = Get<SliderControler>("SliderControler");
        Assert.Equal(-1, Get<Slider>("JunctionSlider").value);
        Assert.Equal(Color.green, Get<Image>("LeftLight").color);
        Assert.Equal(Color.red, Get<Image>("CenterLight").color);
        Assert.True(junction.moveLeft);

        // 0.5 is left unsnapped and the lamps keep their colours, while 0.6 snaps to 1 and flips
        // the direction flags.
        Run("set JunctionSlider value 0.5", "wait 0.1");
        Assert.Equal(0.5f, Get<Slider>("JunctionSlider").value);
        Assert.Equal(Color.green, Get<Image>("LeftLight").color);

        Run("set JunctionSlider value 0.6", "wait 0.1");
        Assert.Equal(1, Get<Slider>("JunctionSlider").value);
        Assert.True(junction.moveRight && !junction.moveLeft);

        // GoStraight leaves the slider alone while the crossing slider is active. Once that is
        // cleared, it recentres the slider to 0 and lights the centre lamp.
        Run("set SliderControler isCrossingSliderActive true", "click SliderControler GoStraight");
        Assert.Equal(1, Get<Slider>("JunctionSlider").value);

        Run("set SliderControler isCrossingSliderActive false", "click SliderControler GoStraight");
        Assert.Equal(0, Get<Slider>("JunctionSlider").value);
        Assert.Equal(Color.green, Get<Image>("CenterLight").color);
    }

    [Fact]
    public void OnlyATrainEnteringTheCrashZoneFailsTheLevel()
    {
        // A trigger from Rock changes nothing within 1.5 seconds.
        Run("load Gameplay", "wait 0.1", "click CrashZone OnTriggerEnter Rock", "wait 1.5");
        Assert.False(Shown("CrashImage") || Shown("LevelFailed"));

        // After a Train trigger, CrashImage is shown at 1.4 seconds and replaced by LevelFailed at
        // 1.5 seconds.
        Run("click CrashZone OnTriggerEnter Train", "wait 1.4");
        Assert.True(Shown("CrashImage"));
        Assert.False(Shown("LevelFailed"));

        Run("wait 0.1");
        Assert.False(Shown("CrashImage"));
        Assert.True(Shown("LevelFailed"));
    }

    [Fact]
    public void TheWheelTurnsWithTheTrainsSpeed()
    {
        // A velocity of 2 along z for 0.5 seconds must leave the wheel at 3 degrees about x.
        Run("load Gameplay", "set Train velocity 0,0,2", "wait 0.5");

        Assert.Equal(3, Commands.Find("Wheel").transform.rotation.eulerAngles.x, 3);
    }
}
