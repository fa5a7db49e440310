using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void AcceptingTheAgreementGoesOnToTheGameAndIsRemembered()
    {
        Open("Splash");
        Do("tap acceptButton");
        Engine.Step(10);
        Assert.Equal("GameFirstScene", ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("showAggrement"));
    }
}
