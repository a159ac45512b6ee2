/*
 * Checks the level's background behaviour: a music crossfade, octopus attack timing, repeating
 * bubbles and the fish flock. Each test restarts the level through Play.Crab, advances it with
 * Program.Command and inspects objects found by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AmbientTests
{
    [Fact]
    public void EnteringTheCaveFadesTheFirstTrackIntoTheSecond()
    {
        Play.Crab(59);
        // The Music object carries two AudioSource components; index 0 is expected to stop and
        // index 1 to play once the crab has started at z 59.
        AudioSource[] music = GameObject.Find("Music").transform.GetComponents<AudioSource>();
        Program.Command("wait 110");
        Assert.False(music[0].isPlaying);
        Assert.True(music[1].isPlaying);
    }

    [Fact]
    public void TheOctopusAttacksEveryTwoSeconds()
    {
        Play.Crab(0);
        Animator octopus = GameObject.Find("Octavio").GetComponent<Animator>();
        int attacks = 0;
        for (int frame = 0; frame < 210; frame++)
        {
            Program.Command("wait 1");
            // Sums the four attack flags after each single wait, so a flag left true over several
            // steps would count each time and break the expected total of two.
            attacks += new[] { "golpe1", "golpe2", "golpe3", "golpe4" }.Count(octopus.GetBool);
        }
        Assert.Equal(2, attacks);
    }

    [Fact]
    public void TheBubblesPlayAgainAndAgain()
    {
        Play.Crab(0);
        ParticleSystem bubbles = GameObject.Find("Bubbles").GetComponent<ParticleSystem>();
        int plays = 0;
        for (int frame = 0; frame < 600; frame++)
        {
            bool playing = bubbles.isPlaying;
            Program.Command("wait 1");
            // Counts only starts: a step where the bubbles went from stopped before the wait to
            // playing after it.
            plays += !playing && bubbles.isPlaying ? 1 : 0;
        }
        Assert.True(plays >= 2);
    }

    [Fact]
    public void TheFlockSpawnsItsFishThatSwimTogetherAndMovesItsCentre()
    {
        Play.Crab(0);
        Program.Command("wait 1");
        // Unity names instantiated copies with a "(Clone)" suffix, which picks out the spawned
        // fish.
        GameObject[] fishes = Engine.objects.Where(o => o.name == "Fish(Clone)").ToArray();
        Assert.Equal(20, fishes.Length);
        Vector3 start = fishes[0].transform.position;
        Program.Command("wait 410");
        Assert.NotEqual(start, fishes[0].transform.position);
        Assert.Contains(fishes, fish => !fish.transform.rotation.Equals(Quaternion.identity));
        Assert.NotEqual(new Vector3(0, 6, 30), GameObject.Find("Flock").transform.position);
    }
}
