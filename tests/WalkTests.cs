using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WalkTests
{
    [Fact]
    public void HoldingRightWalksForwardAndLeftTurnsTheCrabRound()
    {
        Level.Start();
        GameObject crab = GameObject.FindGameObjectWithTag("Player");
        Animator animator = crab.GetComponent<Animator>();

        Program.Command("right 50");
        Assert.InRange(crab.transform.position.z, 2, 2.2f);
        Assert.True(animator.GetBool("isWalking"));

        Program.Command("left 100");
        Assert.True(crab.GetComponent<Cangrejo>().isFlipped);
        Assert.True(crab.transform.position.z < 0);

        Program.Command("wait 1");
        Assert.False(animator.GetBool("isWalking"));
    }
}
