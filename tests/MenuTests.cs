using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Play_SwitchesTheMenuPanelForTheModeScreen()
    {
        var play = new Play("load Menu", "click MainMenu.Play");
        Assert.False(play.Active("Mmenu"));
        Assert.True(play.Active("ModeScreen"));
    }
}
