/*
 * Drives the player crab through walking, double jumps, damage and camera following. Each
 * assertion reads state straight after a command, so the expected values depend on how far each
 * right, left, wait or press command advances the game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrabTests
{
    [Fact]
    public void HoldingRightWalksForwardAndLeftTurnsTheCrabRound()
    {
        GameObject crab = Play.Crab(0);
        Animator animator = crab.GetComponent<Animator>();
        Program.Command("right 50");
        Assert.InRange(crab.transform.position.z, 2, 2.2f);
        Assert.True(animator.GetBool("isWalking"));
        // Holding left turns the crab round and walks it back past its starting z of 0.
        Program.Command("left 100");
        Assert.True(crab.GetComponent<Cangrejo>().isFlipped);
        Assert.True(crab.transform.position.z < 0);
        Program.Command("wait 1");
        // With no direction held for one step, the walking flag clears.
        Assert.False(animator.GetBool("isWalking"));
    }

    [Fact]
    public void CrossJumpsWithBubblesAndSoundThenOnceMoreInTheAirAndLandsAgain()
    {
        GameObject crab = Play.Crab(0);
        Program.Command("press Cross");
        Program.Command("wait 10");
        float height = crab.transform.position.y;
        Assert.True(height > 1);
        Assert.True(crab.GetComponent<AudioSource>().isPlaying && crab.GetComponent<ParticleSystem>().isPlaying);
        Program.Command("press Cross");
        // The second press is checked with no wait after it, so the height gain must show as soon
        // as the press command returns.
        Assert.True(crab.transform.position.y - height > 0.12f);
        Program.Command("wait 150");
        // 0.12 is the same resting height Play.Crab uses by default, so this checks the crab has
        // landed.
        Assert.Equal(0.12f, crab.transform.position.y, 0.01f);
    }

    [Fact]
    public void NoThirdJumpInTheAir()
    {
        GameObject crab = Play.Crab(0);
        Program.Command("press Cross");
        Program.Command("wait 10");
        Program.Command("press Cross");
        Program.Command("wait 20");
        float height = crab.transform.position.y;
        Program.Command("press Cross");
        Assert.True(crab.transform.position.y - height < 0.12f);
    }

    [Fact]
    public void EachHitTakesFromTheHealthBarAndTheEighthEndsTheGame()
    {
        GameObject crab = Play.Crab(11.4f);
        Program.Command("right 10");
        Slider healthBar = crab.GetComponent<Cangrejo>().healthBar;
        Assert.Equal(85.72f, healthBar.value, 0.01f);
        // The walk from z 11.4 gives the first hit, and this loop sends six more Damaged messages,
        // seven in all, which must still leave the game running.
        for (int hit = 2; hit <= 7; hit++)
        {
            crab.SendMessage("Damaged");
        }
        Assert.False(Play.GameIsOver);
        crab.SendMessage("Damaged");
        Assert.Equal(0, healthBar.value);
        Assert.False(healthBar.gameObject.activeSelf);
        Assert.True(Play.GameIsOver);
    }

    [Fact]
    public void TheCameraFollowsTheCrabAndStopsAtGameOver()
    {
        GameObject crab = Play.Crab(0);
        Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Program.Command("press Cross");
        Program.Command("right 20");
        // The camera is expected to sit at x -10 and 3 above the crab, at the same z.
        Assert.Equal(new Vector3(-10, crab.transform.position.y + 3, crab.transform.position.z), camera.position);
        // Putting the crab at z 52, y -2 ends the game, the same spot the retry tests start from.
        crab.transform.position = new Vector3(0, -2, 52);
        Program.Command("wait 10");
        Assert.True(camera.position.z < 1);
    }
}
