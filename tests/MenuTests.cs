/*
 * Drives the menu scene through Play, each test starting from a fresh session whose prefs are set
 * before the scene loads. It checks the first-launch defaults and the later-launch path, panel
 * navigation and the scene each level button loads. It also covers the control-scheme,
 * sensitivity, vibration, volume and gear settings with the prefs they write, the output of the
 * share and link buttons, and pause and resume. Settings are read back both from PlayerPrefs and
 * from the widths or activity of menu objects, and reloading the menu in the same session shows
 * what is restored from prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The chosen control scheme is drawn 15 wide and the other two 5 wide.
    /// </summary>
    static float Width(Play play, string scheme) { return play.Host.Find(scheme).GetComponent<RectTransform>().sizeDelta.x; }

    /// <summary>
    /// Returns the active states of row1 to row5, so index 3 is step 4.
    /// </summary>
    static bool[] Lit(Play play, string row) { return Enumerable.Range(1, 5).Select(n => play.Active(row + n)).ToArray(); }

    [Fact]
    public void FirstLaunch_SavesDefaults_ShowsHighlighters_AndResetsToButtonsSevenSecondsLater()
    {
        var play = new Play("load Menu");
        // With no OT pref the menu writes the defaults: OT, vib and vol 1, SC 3 and B 1.
        Assert.Equal(new[] { 1, 1, 1, 3, 1 }, new[] { "OT", "vib", "vol", "SC", "B" }.Select(PlayerPrefs.GetInt));
        Assert.True(play.Active("playbtn_hilighter") && play.Active("modbtn_hilighter") && play.Active("lvl1btn_hilighter"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.True(play.Host.Find("music").GetComponent<AudioSource>().isPlaying);
        Assert.True(play.Active("auto_tick") && !play.Active("manual_tick"));
        Assert.False(AudioListener.pause);
        // The first-launch reset still fires after a scheme click: at 6.9 s steering is still 15
        // wide, and by 7.1 s buttons is selected again in both widths and prefs.
        play.Do("click MainMenu.Steering", "wait 6.9");
        Assert.Equal(15, Width(play, "steering"));
        play.Do("wait 0.2");
        Assert.Equal(new[] { 5f, 5f, 15f }, new[] { "steering", "tilt", "buttons" }.Select(s => Width(play, s)));
        Assert.Equal(new[] { 0, 0, 1 }, new[] { "S", "T", "B" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void LaterLaunch_KeepsSavedKeys_UnlocksLevels_TicksManual_AndPausesAudio()
    {
        // With OT already set no defaults are written, so vib and vol stay unset and the menu
        // shows both off, pausing audio and saving vib as 0; the pref named 3 unlocks only
        // lockArray[3].
        var play = new Play("pref OT 1", "pref SC 5", "pref 3 1", "pref allowgears 1", "pref Hilighter 1", "load Menu");
        Assert.Equal(5, PlayerPrefs.GetInt("SC"));
        Assert.False(play.Active("lockArray[3]"));
        Assert.True(play.Active("lockArray[2]") && play.Active("lockArray[4]"));
        Assert.True(play.Active("manual_tick") && !play.Active("auto_tick"));
        Assert.False(play.Active("playbtn_hilighter"));
        Assert.True(AudioListener.pause && play.Active("voloff") && !play.Active("volon"));
        Assert.True(play.Active("vibOff") && PlayerPrefs.GetInt("vib") == 0);
    }

    [Fact]
    public void Navigation_SwitchesThePanels()
    {
        // Each back button undoes its panel's opening, and LevelBack also hides both mode lists.
        var play = new Play("load Menu", "click MainMenu.Play");
        Assert.True(!play.Active("Mmenu") && play.Active("ModeScreen"));
        play.Do("click MainMenu.Normal", "click MainMenu.Challenge");
        Assert.True(play.Active("SelectionScreen") && play.Active("normal") && play.Active("challenge"));
        play.Do("click MainMenu.LevelBack");
        Assert.True(!play.Active("SelectionScreen") && !play.Active("normal") && !play.Active("challenge") && play.Active("ModeScreen"));
        play.Do("click MainMenu.ModeBack");
        Assert.True(play.Active("Mmenu") && !play.Active("ModeScreen"));
        play.Do("click MainMenu.options");
        Assert.True(play.Active("Options") && !play.Active("Mmenu"));
        play.Do("click MainMenu.OptionBack");
        Assert.True(!play.Active("Options") && play.Active("Mmenu"));
    }

    [Fact]
    public void LevelButtons_LoadTheirOwnScenes_WithTheActivityIndicator()
    {
        // Button names do not follow scene numbers, so this table is the map being checked; each
        // button also starts the activity indicator.
        var levels = new[]
        {
            ("lev1", "Level1"), ("lev2", "Level9"), ("lev2B", "Level9B"), ("lev3", "Level2"), ("lev4", "Level3"),
            ("lev5", "Level4"), ("lev6", "Level14"), ("lev7", "Level15"), ("Clev1", "Level5"), ("Clev2", "Level10"),
            ("Clev3", "Level6"), ("Clev4", "Level11"), ("Clev5", "Level7"), ("Clev6", "Level12"), ("Clev7", "Level8"),
            ("Clev8", "Level13")
        };
        foreach (var (button, scene) in levels)
        {
            var play = new Play("load Menu", "click MainMenu." + button);
            Assert.Equal(scene, EngineLoop.LoadedScene);
            Assert.NotNull(play.Get<AmbulanceLights>());
            Assert.Contains("activity indicator started", play.Output);
        }
    }

    [Fact]
    public void ControlScheme_SizesAndSaves_AndOptionsShowsTheSavedOne()
    {
        var play = new Play("pref Hilighter 1", "load Menu", "click MainMenu.Tilt");
        Assert.Equal(new[] { 5f, 15f, 5f }, new[] { "steering", "tilt", "buttons" }.Select(s => Width(play, s)));
        Assert.Equal(new[] { 0, 1, 0 }, new[] { "S", "T", "B" }.Select(PlayerPrefs.GetInt));
        play.Do("load Menu", "click MainMenu.options");
        Assert.Equal(new[] { 5f, 15f, 5f }, new[] { "steering", "tilt", "buttons" }.Select(s => Width(play, s)));
    }

    [Fact]
    public void Options_PrefersSteering_ThenTilt_ThenButtons()
    {
        // With several scheme prefs set, steering wins, then tilt.
        var play = new Play("pref Hilighter 1", "pref S 1", "pref T 1", "pref B 1", "load Menu", "click MainMenu.options");
        Assert.Equal(15, Width(play, "steering"));
        play.Do("pref S 0", "click MainMenu.options");
        Assert.Equal(new[] { 5f, 15f, 5f }, new[] { "steering", "tilt", "buttons" }.Select(s => Width(play, s)));
    }

    [Fact]
    public void Vibration_FlipsAndSaves()
    {
        var play = new Play("load Menu", "click MainMenu.vibration");
        Assert.True(play.Active("vibOff") && !play.Active("vibOn") && PlayerPrefs.GetInt("vib") == 0);
        play.Do("click MainMenu.vibration");
        Assert.True(play.Active("vibOn") && !play.Active("vibOff") && PlayerPrefs.GetInt("vib") == 1);
    }

    [Fact]
    public void Volume_FlipsSaves_AndPausesOrResumesAudio()
    {
        // Volume drives AudioListener.pause directly along with the vol pref.
        var play = new Play("load Menu", "click MainMenu.Volume");
        Assert.True(play.Active("voloff") && !play.Active("volon") && PlayerPrefs.GetInt("vol") == 0 && AudioListener.pause);
        play.Do("click MainMenu.Volume");
        Assert.True(play.Active("volon") && !play.Active("voloff") && PlayerPrefs.GetInt("vol") == 1 && !AudioListener.pause);
    }

    [Fact]
    public void Sensitivity_StepsWrapsFiveToOne_AndOptionsShowsTheSavedStep()
    {
        // From the default step 3, one click gives step 4 in both rows; two more give 5 and then
        // wrap to 1. That value is saved in SC and restored by the options panel after a reload.
        var play = new Play("load Menu", "click MainMenu.Sensitivity");
        Assert.Equal(new[] { false, false, false, true, false }, Lit(play, "Blue"));
        Assert.Equal(new[] { false, false, false, true, false }, Lit(play, "Dark"));
        play.Do("click MainMenu.Sensitivity", "click MainMenu.Sensitivity");
        Assert.Equal(1, PlayerPrefs.GetInt("SC"));
        Assert.Equal(new[] { true, false, false, false, false }, Lit(play, "Blue"));
        play.Do("load Menu", "click MainMenu.options");
        Assert.Equal(new[] { true, false, false, false, false }, Lit(play, "Dark"));
    }

    [Fact]
    public void GearMode_IsSaved_AndTheTicksFollow()
    {
        // The tick marks follow allowgears on a reload as well as on the click.
        var play = new Play("load Menu", "click MainMenu.Manual_Gears");
        Assert.Equal(1, PlayerPrefs.GetInt("allowgears"));
        Assert.True(play.Active("manual_tick") && !play.Active("auto_tick"));
        play.Do("load Menu");
        Assert.True(play.Active("manual_tick") && !play.Active("auto_tick"));
        play.Do("click MainMenu.Auto_Gears");
        Assert.Equal(0, PlayerPrefs.GetInt("allowgears"));
    }

    [Fact]
    public void ShareAndLinks_HandTheirAddressesOn()
    {
        var play = new Play("load Menu");
        // Each button writes the address it opens or shares to output, which the checks match.
        foreach (var button in new[] { "ShareB", "MoreB", "Face", "Insta", "Twitter", "Gmail", "Privacypolicy" })
            play.Do("click MainMenu." + button);
        Assert.Contains("SocialNetworks.ShareURL: Offroad Ambulance Heli Rescue | https://play.google.com/store/apps/details?id=com.example.helicopter.ambulance.rescue911", play.Output);
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", play.Output);
        Assert.Contains("Application.OpenURL: https://www.facebook.com/example.studio", play.Output);
        Assert.Contains("Application.OpenURL: https://www.instagram.com/example.studio/", play.Output);
        Assert.Contains("Application.OpenURL: https://twitter.com/example_studio", play.Output);
        Assert.Contains("Application.OpenURL: mailto:feedback@studio.example?subject=Email&body=from Unity", play.Output);
        Assert.Contains("Application.OpenURL: https://www.facebook.com/sharer/sharer.php?u=", play.Output);
    }

    [Fact]
    public void Pause_StopsTime_AndResumeSetsItToOne()
    {
        // Resume sets timeScale back to exactly 1.
        var play = new Play("load Menu", "pause");
        Assert.Equal(0, Time.timeScale);
        play.Do("resume");
        Assert.Equal(1, Time.timeScale);
    }
}
