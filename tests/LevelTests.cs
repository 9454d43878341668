/*
 * Drives the level scenes through Play. Each test starts a fresh session from host commands: load
 * a scene, set prefs, click a script method, move objects, fire trigger events and wait simulated
 * seconds. It then checks object activity, component fields, PlayerPrefs and engine statics. Later
 * Do calls continue the same session, so checks between them pin the state at exact times.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Reads the Image component's enabled flag rather than the object's activeSelf that
    /// Play.Active returns; the brake buttons are checked this way.
    /// </summary>
    static bool Shown(Play play, string name) { return play.Host.Find(name).GetComponent<Image>().enabled; }

    static Vector3 At(Play play, string name) { return play.Host.Find(name).transform.position; }

    /// <summary>
    /// Index 0 is light1 and index 5 is light6.
    /// </summary>
    static bool[] Lights(Play play) { return new[] { "light1", "light2", "light3", "light4", "light5", "light6" }.Select(play.Active).ToArray(); }

    [Fact]
    public void GearMode_AutomaticByDefault_CapsSpeed_AndManualGearsSwitchesDuringPlay()
    {
        var play = new Play("load Level1");
        // With no allowgears pref the level starts in automatic, whose speed cap of 50 compares
        // with 100 when manual is saved.
        Assert.True(!play.Active("Gear_btns") && !Shown(play, "HandBrakeBtn") && Shown(play, "BrakeBtn") && play.Active("Autobtn") && !play.Active("manualbtn"));
        Assert.Equal(50, play.Host.Find("carObj").GetComponent<RCCCarControllerV2>().maxspeed);
        Assert.Equal(At(play, "HandBrake_Mid"), At(play, "HandBrakeBtn"));
        // Switching in play also saves allowgears, so the next load starts in the chosen mode.
        play.Do("click AmbulanceLights.Manual_Gears");
        Assert.True(play.Active("Gear_btns") && Shown(play, "HandBrakeBtn") && !Shown(play, "BrakeBtn") && PlayerPrefs.GetInt("allowgears") == 1);
        Assert.Equal(At(play, "Handbrake_Side"), At(play, "HandBrakeBtn"));
    }

    [Fact]
    public void GearMode_ManualWhenSaved_AndAutoGearsSwitchesBack()
    {
        var play = new Play("pref allowgears 1", "load Level1");
        Assert.True(play.Active("Gear_btns") && Shown(play, "HandBrakeBtn") && !Shown(play, "BrakeBtn") && !play.Active("Autobtn") && play.Active("manualbtn"));
        Assert.Equal(100, play.Host.Find("carObj").GetComponent<RCCCarControllerV2>().maxspeed);
        Assert.Equal(At(play, "Handbrake_Side"), At(play, "HandBrakeBtn"));
        play.Do("click AmbulanceLights.Auto_Gears");
        Assert.True(!play.Active("Gear_btns") && !Shown(play, "HandBrakeBtn") && Shown(play, "BrakeBtn") && PlayerPrefs.GetInt("allowgears") == 0);
        Assert.Equal(At(play, "HandBrake_Mid"), At(play, "HandBrakeBtn"));
    }

    [Fact]
    public void GearShift_InManual_AlternatesReverseAndDrive_AndInAutomaticDoesNothing()
    {
        // One click from the start already gives reverse, so each click toggles between R and D,
        // and the D and R sprites swap between dim and high to match.
        var play = new Play("pref allowgears 1", "load Level1", "click AmbulanceLights.gear");
        var lever = play.Host.Find("lever").GetComponent<Animator>();
        var car = play.Host.Find("carObj").GetComponent<RCCCarControllerV2>();
        Assert.True(lever.bools["R"] && !lever.bools["D"] && car.reverse);
        Assert.Equal(new[] { "Ddim", "RHig" }, new[] { "D", "R" }.Select(n => play.Host.Find(n).GetComponent<Image>().sprite.name));
        play.Do("click AmbulanceLights.gear");
        Assert.True(lever.bools["D"] && !lever.bools["R"] && !car.reverse);
        Assert.Equal(new[] { "DHig", "Rdim" }, new[] { "D", "R" }.Select(n => play.Host.Find(n).GetComponent<Image>().sprite.name));
        // In automatic the gear click is ignored.
        play.Do("click AmbulanceLights.Auto_Gears", "click AmbulanceLights.gear");
        Assert.True(lever.bools["D"] && !car.reverse);
    }

    [Fact]
    public void SirenLights_SwapAboutEverySecondInManual_AndChangeLightsTakesTheAmbulancesOwn()
    {
        // Manual swaps the two patterns about once a second: lights 1 to 4 are on at 1.1 s, and
        // only 5 and 6 are on at 2.2 s.
        var play = new Play("pref allowgears 1", "load Level1", "wait 1.1");
        Assert.Equal(new[] { true, true, true, true, false, false }, Lights(play));
        play.Do("wait 1.1");
        Assert.Equal(new[] { false, false, false, false, true, true }, Lights(play));
        // ChangeLights points the six fields at the objects named True to False (1), and the
        // swapping then goes on with them.
        play.Do("click AmbulanceLights.ChangeLights");
        var lights = play.Get<AmbulanceLights>();
        Assert.Equal(new[] { "True", "True (1)", "True (2)", "True (3)", "False", "False (1)" },
            new[] { lights.light1, lights.light2, lights.light3, lights.light4, lights.light5, lights.light6 }.Select(l => l.name));
        play.Do("wait 1.1");
        Assert.True(play.Active("True") && !play.Active("False (1)"));
    }

    [Fact]
    public void SirenLights_StayInAutomatic_AndChangeLightsLeavesThem()
    {
        // In automatic nothing swaps even after 2.5 s, and ChangeLights keeps the original light1.
        var play = new Play("load Level1", "wait 2.5", "click AmbulanceLights.ChangeLights");
        Assert.True(Lights(play).All(on => on));
        Assert.Equal("light1", play.Get<AmbulanceLights>().light1.name);
    }

    [Fact]
    public void Escape_LoadsTheMenu()
    {
        new Play("load Level1", "key Escape down", "wait 0.1");
        Assert.Equal("Menu", EngineLoop.LoadedScene);
    }

    [Fact]
    public void HeliIntro_FreezesThePlayer_AndTheAccidentViewBringsTheWreck()
    {
        var play = new Play("load Level1");
        var player = play.Host.Find("player").GetComponent<Rigidbody>();
        var animator = play.Host.Find("Helicopter").GetComponent<Animator>();
        Assert.True(play.Active("Helicopter") && play.Active("HeliViewCmera") && !play.Active("MainCamera"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, player.constraints);
        // Timeline: the animator is still off at 2.9 s; entering the accident view at 3.1 s turns
        // it on and unfreezes the player; the main camera returns between 0.9 and 1.1 s after that
        // trigger, and by 3.1 s after it the helicopter is replaced by realhelicptr.
        play.Do("wait 2.9");
        Assert.False(animator.enabled);
        play.Do("wait 0.2", "enter HeliAnimScript heliAccidentview");
        Assert.True(animator.enabled);
        Assert.Equal(RigidbodyConstraints.None, player.constraints);
        play.Do("wait 0.9");
        Assert.False(play.Active("MainCamera"));
        play.Do("wait 0.2");
        Assert.True(play.Active("MainCamera") && !play.Active("HeliViewCmera") && play.Active("Helicopter"));
        play.Do("wait 2");
        Assert.True(!play.Active("Helicopter") && play.Active("realhelicptr"));
        // On Level1 Distin_1 stays at height 0; only Levels 7 and 8 raise it, as the next test
        // checks.
        Assert.Equal(0, At(play, "Distin_1").y);
    }

    [Fact]
    public void AccidentView_LiftsTheMarkerOnlyOnLevelsSevenAndEight()
    {
        var play = new Play("load Level7", "enter HeliAnimScript heliAccidentview", "wait 3.1");
        Assert.Equal(91.47f, At(play, "Distin_1").y);
        play.Do("load Level8", "enter HeliAnimScript heliAccidentview", "wait 3.1");
        Assert.Equal(71.56f, At(play, "Distin_1").y);
    }

    [Fact]
    public void LandingCircle_FreesOnlyVerticalMovement_AndOnLevelThreeTheHintFollowsTheThrottle()
    {
        // Inside the circle only horizontal position is frozen, leaving Y free. The throttle-down
        // hint appears on Level3 with throttle above zero, goes away on a stay event at throttle
        // 0, and does not appear on Level1.
        var play = new Play("load Level3", "slider Throtle 0.5", "enter leCircTrigger Heli");
        Assert.True(play.Host.Find("Heli").GetComponent<HelicopterController>().ifnotinCircle);
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ, play.Host.Find("Heli").GetComponent<Rigidbody>().constraints);
        Assert.True(play.Active("throtleDwn"));
        play.Do("slider Throtle 0", "stay leCircTrigger Heli");
        Assert.False(play.Active("throtleDwn"));
        play = new Play("load Level1", "slider Throtle 0.5", "enter leCircTrigger Heli");
        Assert.False(play.Active("throtleDwn"));
    }

    [Fact]
    public void TriggersIgnoreOtherTags()
    {
        // Each trigger gets the tag it does not react to, and none of them changes state.
        var play = new Play("load Level1", "enter leCircTrigger Player", "enter heli_pad_anim Heli", "enter Arrows_Crtl_script Heli");
        Assert.False(play.Host.Find("Heli").GetComponent<HelicopterController>().ifnotinCircle);
        Assert.False(play.Host.Find("HeliPad").GetComponent<Animator>().enabled);
        Assert.True(play.Active("Arrow1") && !play.Active("Arrow2") && play.Active("Arrows_Crtl_script"));
    }

    [Fact]
    public void Helipad_StartsItsAnimatorForThePlayer()
    {
        var play = new Play("load Level1", "enter heli_pad_anim Player");
        Assert.True(play.Host.Find("HeliPad").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void RouteArrows_SwapForThePlayer_AndTheTriggerSwitchesOff()
    {
        var play = new Play("load Level1", "enter Arrows_Crtl_script Player");
        Assert.True(!play.Active("Arrow1") && play.Active("Arrow2") && !play.Active("Arrows_Crtl_script"));
    }

    [Fact]
    public void LookAt_TurnsAtOnceOrSmoothly_AndNotWithoutATarget()
    {
        // A target at (10, 0, 10) is at 45 degrees of yaw because x equals z; the instant
        // controller gets there within 0.02 s, while the smooth one has only turned 1 to 10
        // degrees.
        var play = new Play("load Level1", "move Target 10 0 10", "wait 0.02");
        var smooth = play.Host.Find("LookAtTargetController").transform;
        Assert.Equal(45, play.Host.Find("LookAtTargetController (at once)").transform.localEulerAngles.y, 2);
        Assert.InRange(smooth.localEulerAngles.y, 1, 10);
        play.Do("wait 3");
        Assert.Equal(45, smooth.localEulerAngles.y, 1);
        // Get must return the smooth controller here, since that is the one checked to stay at 45
        // once its target is null.
        play.Get<LookAtTargetController>().Target = null;
        play.Do("move Target -10 0 10", "wait 1");
        Assert.Equal(45, smooth.localEulerAngles.y, 1);
    }

    [Fact]
    public void LoadingScreen_HidesTwoSecondsAfterItStarts()
    {
        // Active at 1.9 s and gone at 2.1 s, pinning the two-second timer.
        var play = new Play("load Level1", "wait 1.9");
        Assert.True(play.Active("loadingScript"));
        play.Do("wait 0.2");
        Assert.False(play.Active("loadingScript"));
    }

    [Fact]
    public void ColorRamp_BlitsEachFrameThroughTheRamp()
    {
        var play = new Play("load Level1");
        // BlitCount is a running static, so the test compares before and after: one second must
        // add exactly 60 blits.
        int blits = Graphics.BlitCount;
        play.Do("wait 1");
        Assert.Equal(blits + 60, Graphics.BlitCount);
        Assert.Same(play.Get<ColorCorrectionRamp>().textureRamp, Graphics.LastMaterial.GetTexture("_RampTex"));
        Assert.Equal(new[] { "source", "destination" }, new[] { Graphics.LastSource.name, Graphics.LastDestination.name });
    }
}
