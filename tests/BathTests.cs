/*
 * Runs the bath after kid 0 is chosen: the constructor reaches the tweezers step, and the tests
 * drag tools over the dirt items and the kid, then check the GameplayPanel's counters, the
 * bubbles, the mud and the dress-up panel pushed at the end.
 */
using UnityEngine;
using Xunit;

public class BathTests : SceneTest
{
    GameplayPanel bath;

    public BathTests()
    {
        Play("MainMenu PlayButtonPressed", "wait 1.5", "SelectionScene SelectKid 0", "wait 1.5", "GamePlay TweezerButton");
        bath = Object.FindObjectOfType<GameplayPanel>();
    }

    [Fact]
    public void WholeBathEndsInDressup()
    {
        for (int i = 0; i < 6; i++) Play("Tweezers OnDragOver Dirt" + i);
        Assert.Equal(2, bath.gameFlow);
        foreach ((string button, string tool) in new[] { ("ShampooButton", "Shampoo"), ("ShowerButton", "Shower"), ("BodyWashButton", "BodyWash"),
            ("ShowerButton", "Shower"), ("SoapButton", "Soap"), ("ShowerButton", "Shower") })
        {
            Play("GamePlay " + button);
            // A progressStep of 0.1 fills the bar in about ten rubs; the cap of 20 ends the loop
            // should a tool stay on screen.
            for (int rubs = 0; rubs < 20 && GameObject.Find(tool) != null; rubs++) Play(tool + " OnDragOver Kid");
        }
        Assert.Equal(7, bath.gameFlow);
        Assert.Null(GameObject.Find("SoapBubbles"));
        // Each shampoo, body wash or soap rub lowers every mud alpha by progressStep/3, and the
        // 0.01 bound allows for float rounding.
        Assert.All(bath.mudItems, mud => Assert.True(mud.alpha < 0.01f));
        Play("wait 2");
        Assert.NotNull(GameObject.Find("Next"));
        Play("GamePlay NextButton");
        Assert.EndsWith("GamePlay Dressup", Panels());
    }

    [Fact]
    public void TweezersCountEachDirtItemOnce()
    {
        GameObject tweezers = GameObject.Find("Tweezers"), dirt = GameObject.Find("Dirt0");
        tweezers.SendMessage("OnDragOver", dirt);
        // The second drag finds Dirt0 inactive and is not counted, so four more items bring
        // tweezNum to 5, one short of the 6 that end the step.
        tweezers.SendMessage("OnDragOver", dirt);
        Play("Tweezers OnDragOver Dirt1", "Tweezers OnDragOver Dirt2", "Tweezers OnDragOver Dirt3", "Tweezers OnDragOver Dirt4", "wait 0.1");
        Assert.Equal(5, bath.tweezNum);
        Assert.Equal(1, bath.gameFlow);
        Play("Tweezers OnDragOver Dirt5");
        Assert.Equal(2, bath.gameFlow);
    }
}
