using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the level as the example does and puts the crab where a test begins.
static class Play
{
    public static GameObject Crab(float z, float y = 0.12f)
    {
        Level.Start();
        GameObject crab = GameObject.FindGameObjectWithTag("Player");
        crab.transform.position = new Vector3(0, y, z);
        return crab;
    }

    /// <summary>
    /// Find sees only active objects, so this stays true while the text reads Loading.
    /// </summary>
    public static bool GameIsOver => GameObject.Find("GameOverText") != null;
}
