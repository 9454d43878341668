/*
 * Checks rewinding. The rewind button freezes time after about a second, and the slider sets
 * RewindObject1 back along its recorded positions, from the oldest at 1 to the latest at its
 * maximum. The play button resumes, and mobile controls come back 1.4 to 1.6 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewindTests
{
    static Vector3 Place(Play play) { return play.Host.Find("RewindObject1").transform.position; }

    [Fact]
    public void Rewind_FreezesASecondAfterTheButton_DragPutsObjectsBack_AndPlayResumes()
    {
        // Positions are recorded over 9 s first; a click after only 2 s does nothing, as the last
        // test shows.
        var play = new Play("load Level1", "move RewindObject1 1 0 0", "wait 7", "move RewindObject1 2 0 0", "wait 2",
            "click TruckCollision.rewiindunlimit", "wait 0.9");
        Assert.Equal(1, Time.timeScale);
        play.Do("wait 0.2");
        Assert.True(Time.timeScale == 0 && AudioListener.pause && play.Active("RewindSliderBtn") && play.Active("RewindPlayBtn"));
        Assert.Equal(0, GameManagerzz.MobileControlCounter);
        play.Do("slider slider 1");
        Assert.Equal(1, Place(play).x);
        var top = play.Host.Find("slider").GetComponent<Slider>().maxValue;
        play.Do("slider slider " + top);
        Assert.Equal(2, Place(play).x);
        // Dragging across the whole range raises no exception.
        Assert.DoesNotContain("Exception", play.Output);
        play.Do("click RewindObjectsTimeKeeper.RewindPlayClick");
        Assert.True(Time.timeScale == 1 && !AudioListener.pause && !OnTenter1.rewindBool);
        Assert.False(play.Active("RewindSliderBtn") || play.Active("RewindPlayBtn"));
        play.Do("wait 1.4");
        Assert.Equal(0, GameManagerzz.MobileControlCounter);
        play.Do("wait 0.2");
        Assert.True(GameManagerzz.MobileControlCounter == 1 && !TruckCollision.VehicleDropBool);
        // A second mishap: the slider's top is still the latest state.
        play.Do("move RewindObject1 3 0 0", "wait 7", "move RewindObject1 4 0 0", "wait 1",
            "click TruckCollision.rewiindunlimit", "wait 1.1", "slider slider 1", "slider slider " + top);
        // The slider maximum is unchanged, yet it now gives the new latest position, x = 4.
        Assert.Equal(4, Place(play).x);
    }

    [Fact]
    public void ButtonBeforeTheBufferIsFull_DoesNothing()
    {
        var play = new Play("load Level1", "wait 2", "click TruckCollision.rewiindunlimit", "wait 1.5");
        Assert.True(Time.timeScale == 1 && !TruckCollision.VehicleDropBool && !play.Active("RewindSliderBtn"));
    }
}
