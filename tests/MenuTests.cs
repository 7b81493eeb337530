using UnityEngine;
using UnityStandIn;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void BackKeyInALevelPausesAndResumes()
    {
        Start("level2");
        Host.Press(KeyCode.Escape);
        Assert.True(PauseMenuOpen);
        Assert.Equal(0, Time.timeScale);
        Host.Press(KeyCode.Escape);
        Assert.False(PauseMenuOpen);
        Assert.Equal(1, Time.timeScale);
    }
}
