/*
 * Covers the ways a run ends: the pit, the tentacle, the current, the goals, and the Retry and
 * Return buttons. Game over is detected by Play.GameIsOver, which only checks that an object named
 * GameOverText exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Fact]
    public void FallingIntoThePitEndsTheGame()
    {
        Play.Crab(51);
        Program.Command("right 60");
        Assert.True(Play.GameIsOver);
        // GameObject.Find returns only active objects, so both buttons must be shown once the game
        // ends.
        Assert.NotNull(GameObject.Find("Retry"));
        Assert.NotNull(GameObject.Find("Return"));
    }

    [Fact]
    public void TheTentacleEatsTheCrab()
    {
        GameObject crab = Play.Crab(65);
        Program.Command("wait 1");
        Assert.False(crab.GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.False(crab.GetComponent<SphereCollider>().enabled);
        Assert.True(Play.GameIsOver);
    }

    [Fact]
    public void TheCurrentPushesTheCrabBack()
    {
        GameObject crab = Play.Crab(3.4f);
        Program.Command("right 100");
        Assert.True(crab.transform.position.z < 4);
    }

    [Fact]
    public void RetryShowsLoadingThenTheLevelAgainAfterFourSeconds()
    {
        Play.Crab(52, -2);
        Program.Command("wait 1");
        Program.Command("click retry");
        Program.Command("wait 190");
        // Partway through the wait the game-over text reads "Loading..."; 20 steps later it is
        // gone and the player is back at z 0.
        Assert.Equal("Loading...", GameObject.Find("GameOverText").GetComponent<Text>().text);
        Program.Command("wait 20");
        Assert.False(Play.GameIsOver);
        Assert.Equal(0, GameObject.FindGameObjectWithTag("Player").transform.position.z);
    }

    [Fact]
    public void ReturnGoesToSceneZero()
    {
        Play.Crab(52, -2);
        Program.Command("wait 1");
        Program.Command("click return");
        Program.Command("wait 210");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(71, 0.12f)]
    [InlineData(90, 15.12f)]
    public void AGoalStopsTheCrabPlaysTheSoundFadesAndGoesToSceneZero(float z, float y)
    {
        GameObject crab = Play.Crab(z, y);
        // One step first lets the crab reach the goal; the z read then must stay fixed through 20
        // more steps of walking right.
        Program.Command("right 1");
        z = crab.transform.position.z;
        Program.Command("right 20");
        Assert.Equal(z, crab.transform.position.z);
        Assert.True(GameObject.Find("GameManager").GetComponent<AudioSource>().isPlaying);
        Program.Command("wait 350");
        // An alpha strictly between 0.01 and 0.9 shows the panel is partway through its fade.
        Assert.InRange(GameObject.Find("Panel").GetComponent<Image>().color.a, 0.01f, 0.9f);
        Program.Command("wait 100");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
