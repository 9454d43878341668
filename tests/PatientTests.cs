/*
 * Checks the patient pickup. Parking the ambulance in the patientIN trigger for two seconds starts
 * a timed cutscene: it opens the doors on a click, moves through three cameras, closes the doors
 * and hands the vehicle back. Leaving early, or too few colliders, starts nothing.
 */
using UnityEngine;
using Xunit;

public class PatientTests
{
    /// <summary>
    /// Prefs are applied before the level loads; the four enter events stand for four colliders in
    /// the trigger.
    /// </summary>
    static Play Parked(params string[] before)
    {
        var play = new Play(before).Do("load Level1");
        for (int i = 0; i < 4; i++) play.Do("enter patientIN Player");
        return play;
    }

    static bool Door(Play play, string door, string state) { return play.Host.Find(door).GetComponent<Animator>().bools[state]; }

    [Fact]
    public void ParkingOverTwoSeconds_RunsTheCutscene_AndHandsControlBack()
    {
        var play = Parked();
        Assert.True(AudioListener.pause);
        Assert.True(play.Active("ParkingSign"));
        play.Do("wait 2.1");
        var ambulance = play.Host.Find("ambulance").GetComponent<Rigidbody>();
        // After 2 s the cutscene makes the ambulance kinematic and stops the level timer until the
        // doors close again.
        Assert.True(!play.Active("ParkingSign") && !play.Active("mainCamera") && play.Active("campechay") && play.Active("canvas"));
        Assert.True(!play.Active("parkingArea") && ambulance.isKinematic && !play.Get<GameManagerzz>().timerBool);
        play.Do("click patientIN.OpenDoors");
        Assert.True(Door(play, "leftDoor", "LDO") && Door(play, "rightDoor", "RDO") && play.Active("Bench") && !play.Active("canvas"));
        play.Do("wait 1.8");
        Assert.True(play.Active("Cam2") && play.Active("BackMan") && !play.Active("campechay"));
        play.Do("wait 1.8");
        Assert.True(play.Active("strecher") && play.Active("camera1") && !play.Active("Cam2"));
        play.Do("wait 5");
        Assert.True(!ambulance.isKinematic && Door(play, "leftDoor", "LDC") && Door(play, "rightDoor", "RDC") && !Door(play, "leftDoor", "LDO"));
        Assert.True(play.Active("hospitalSign") && play.Active("destination") && play.Get<GameManagerzz>().timerBool);
        play.Do("wait 2");
        Assert.True(!play.Active("strecher") && !play.Active("Bench") && !play.Active("patientIN"));
    }

    [Fact]
    public void LeavingBeforeTwoSeconds_OrOnlyThreeColliders_StartsNothing()
    {
        var play = Parked("pref vol 1");
        Assert.False(AudioListener.pause);
        // Leaving at 1.5 s cancels the count, and entering again restarts it from zero: the main
        // camera is still on 1.5 s later, and the cutscene has begun by 2.2 s.
        play.Do("wait 1.5", "exit patientIN Player");
        Assert.False(play.Active("ParkingSign"));
        play.Do("wait 1");
        Assert.True(play.Active("mainCamera") && !play.Active("canvas"));
        play.Do("enter patientIN Player", "wait 1.5");
        Assert.True(play.Active("mainCamera"));
        play.Do("wait 0.7");
        Assert.True(play.Active("campechay"));
        play = new Play("load Level1", "enter patientIN Player", "enter patientIN Player", "enter patientIN Player", "wait 3");
        Assert.True(!play.Active("ParkingSign") && play.Active("mainCamera"));
    }
}
