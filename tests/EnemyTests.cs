/*
 * Checks the moving hazards: an enemy crab patrolling between walls, an eel that chases and
 * returns home, and a sea urchin. Moving the player to z 52, y -2 is used to end the game.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void TheEnemyCrabTurnsRoundAtEachWallAndStopsAtGameOver()
    {
        GameObject crab = Play.Crab(0);
        Transform enemy = GameObject.FindGameObjectWithTag("Crab").transform;
        Program.Command("wait 300");
        Assert.InRange(enemy.position.z, 11, 12);
        crab.transform.position = new Vector3(0, -2, 52);
        Program.Command("wait 1");
        float stopped = enemy.position.z;
        Program.Command("wait 50");
        // The enemy's z must not change at all over 50 steps once the game is over.
        Assert.Equal(stopped, enemy.position.z);
    }

    [Fact]
    public void TheEelFollowsHurtsAndGoesHomeWhereItTurnsRound()
    {
        GameObject crab = Play.Crab(26);
        Transform eel = GameObject.Find("Eel").transform;
        Program.Command("wait 150");
        Assert.True(eel.position.z < 28);
        Assert.Equal(85.72f, crab.GetComponent<Cangrejo>().health, 0.01f);
        // Sending the crab back to its start leaves the eel to return, expected at exactly (0, 1,
        // 34) facing yaw 90.
        crab.transform.position = new Vector3(0, 0.12f, 0);
        Program.Command("wait 200");
        Assert.Equal(new Vector3(0, 1, 34), eel.position);
        Assert.Equal(90, eel.rotation.eulerAngles.y, 0.01f);
    }

    [Fact]
    public void AnIdleEelTurnsRoundAtItsWall()
    {
        Play.Crab(0);
        Program.Command("wait 1");
        Assert.Equal(270, GameObject.Find("Eel").transform.rotation.eulerAngles.y, 0.01f);
    }

    [Fact]
    public void TheSeaUrchinHurtsAndPushesTheCrabBack()
    {
        GameObject crab = Play.Crab(18.9f);
        Program.Command("right 5");
        Assert.Equal(85.72f, crab.GetComponent<Cangrejo>().health, 0.01f);
        Program.Command("wait 20");
        // After the hit the crab must be knocked back below z 18.5, behind its start.
        Assert.True(crab.transform.position.z < 18.5f);
    }
}
