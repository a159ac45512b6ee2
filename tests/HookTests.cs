/*
 * Tests the hook quick-time event from z 45, where walking right costs health, slows time and
 * shows a button prompt. The helper returns the prompt sprite's name, which the tests send
 * straight back as a button press.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HookTests
{
    static string Prompt(GameObject crab)
    {
        Program.Command("right 10");
        Assert.Equal(85.72f, crab.GetComponent<Cangrejo>().health, 0.01f);
        Assert.True(Time.timeScale < 0.1f);
        return GameObject.Find("QuickTime").GetComponent<Image>().sprite.name;
    }

    [Fact]
    public void TheRightButtonFreesTheHookedCrab()
    {
        GameObject crab = Play.Crab(45);
        Program.Command("press " + Prompt(crab));
        Assert.Null(GameObject.Find("QuickTime"));
        Program.Command("wait 150");
        float z = crab.transform.position.z;
        Program.Command("right 50");
        Assert.True(crab.transform.position.z > z + 2);
        Assert.Equal(0.12f, crab.transform.position.y, 0.01f);
        Assert.False(Play.GameIsOver);
    }

    [Fact]
    public void AWrongButtonKillsTheHookedCrab()
    {
        GameObject crab = Play.Crab(45);
        // Presses Square when Cross is prompted and Cross otherwise, so the button is always
        // wrong.
        Program.Command(Prompt(crab) == "Cross" ? "press Square" : "press Cross");
        Assert.True(Play.GameIsOver);
    }

    [Fact]
    public void NoButtonBeforeTimeIsBackToNormalKillsTheHookedCrab()
    {
        GameObject crab = Play.Crab(45);
        Prompt(crab);
        // Between 70 and 90 steps after the prompt the game must end, and time scale returns to 1.
        Program.Command("wait 70");
        Assert.False(Play.GameIsOver);
        Program.Command("wait 20");
        Assert.True(Play.GameIsOver);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheHookRises100AndIsDestroyed()
    {
        Prompt(Play.Crab(45));
        Transform hook = GameObject.Find("Hook").transform;
        // Steps one at a time until the Hook object is gone, capped at 2000 steps; the transform
        // read before the loop supplies the final height.
        for (int frame = 0; frame < 2000 && GameObject.Find("Hook") != null; frame++)
        {
            Program.Command("wait 1");
        }
        Assert.Null(GameObject.Find("Hook"));
        Assert.InRange(hook.position.y, 101.5f, 101.7f);
    }
}
