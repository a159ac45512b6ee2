/*
 * Builds the playable level as scene builders for the engine: Start hands Engine an empty scene 0
 * and Build as scene 1, and loads scene 1 at once. Build creates most objects through Make, which
 * places an object on the plane x = 0 at a given height and distance, and through Box, which adds
 * a box collider two units wide. UI adds shown or hidden interface elements at the origin. Objects
 * that scripts need to reach are wired into public fields as they are made: the health bar, the
 * end-of-game text and buttons, the quick-time image, the eel and the music.
 */
using UnityEngine;
using UnityEngine.UI;

// The host's part: scene 1, the level, built as the scene would be, along +z on the plane x = 0.
public static class Level
{
    public static void Start()
    {
        // Engine.Load clears every object and reruns the builder at the given index. Index 0
        // builds nothing, so Build sits at index 1 and is the scene loaded first.
        Engine.Start(new System.Action[] { () => { }, Build }, 1);
    }

    static GameObject Make(string name, string tag, float y, float z)
    {
        // Constructing the GameObject also adds it to Engine.objects, so from here on it is
        // updated each frame and listed by look.
        GameObject made = new GameObject(name);
        made.tag = tag;
        made.transform.position = new Vector3(0, y, z);
        return made;
    }

    /// <summary>
    /// The collider is centred on (0, y, z) and spans y ± height/2 and z ± length/2. For example,
    /// the first floor (z 23, length 56) covers z -5 to 51 with its top at y 0.
    /// </summary>
    static GameObject Box(string name, string tag, float y, float z, float height, float length, bool trigger)
    {
        GameObject box = Make(name, tag, y, z);
        BoxCollider collider = box.AddComponent<BoxCollider>();
        collider.size = new Vector3(2, height, length);
        collider.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// The element's active state is set before the component is added, and the component itself is
    /// returned. Callers that need the object take .gameObject from it.
    /// </summary>
    static T UI<T>(string name, bool shown) where T : Component, new()
    {
        GameObject element = Make(name, "Untagged", 0, 0);
        element.SetActive(shown);
        return element.AddComponent<T>();
    }

    static void Build()
    {
        GameObject crab = Make("Cangrejo", "Player", 0.12f, 0);
        crab.AddComponent<Rigidbody>().drag = 1;
        SphereCollider sphere = crab.AddComponent<SphereCollider>();
        // The default radius of 0.5 puts the sphere's bottom at 0.12 + 0.38 - 0.5 = 0, which is
        // exactly the floors' top (-0.5 + 1/2).
        sphere.center = new Vector3(0, 0.38f, 0);
        crab.AddComponent<Animator>();
        crab.AddComponent<AudioSource>();
        crab.AddComponent<ParticleSystem>();
        crab.AddComponent<SkinnedMeshRenderer>();
        // UI returns the Slider itself, so healthBar is the Slider, which is then filled to 100.
        crab.AddComponent<Cangrejo>().healthBar = UI<Slider>("HealthBar", true);
        crab.GetComponent<Cangrejo>().healthBar.value = 100;

        GameObject camera = Make("Main Camera", "MainCamera", 3.12f, 0);
        // The rotation is still identity, so the camera ends at (-10, 3.12, 0), ten units to the
        // side of the line the level runs along.
        camera.transform.Translate(-10, 0, 0);
        camera.AddComponent<CameraFollow>().crab = crab;

        GameObject gameManager = Make("GameManager", "Untagged", 0, 0);
        gameManager.AddComponent<AudioSource>();
        God god = gameManager.AddComponent<God>();
        god.gameOvText = UI<Text>("GameOverText", false).gameObject;
        god.gameOvText.GetComponent<Text>().text = "GAME OVER";
        god.retryButton = UI<Button>("Retry", false).gameObject;
        god.returnButton = UI<Button>("Return", false).gameObject;
        god.panel = UI<Image>("Panel", true).gameObject;
        // The panel is active but fully transparent (alpha 0).
        god.panel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        // The quick-time image starts hidden and is handed only to the hook below.
        Image quickTime = UI<Image>("QuickTime", false);

        Box("Floor", "Untagged", -0.5f, 23, 1, 56, false);
        // This floor covers z 53 to 126, which leaves a gap from z 51 to 53 after the first floor.
        // The Fall trigger and the pit fill that gap.
        Box("Floor", "Untagged", -0.5f, 89.5f, 1, 73, false);

        Box("CorrienteMarina", "Untagged", 0.5f, 5, 1, 1, true).AddComponent<CorrienteMarina>();

        // The enemy crab starts midway between the two Wall-tagged triggers at z 9 and 16.
        Box("Wall", "Wall", 1, 9, 2, 1, true);
        Box("Wall", "Wall", 1, 16, 2, 1, true);
        GameObject enemy = Box("EnemyCrab", "Crab", 0.3f, 12.5f, 0.6f, 1, false);
        enemy.transform.rotation = Quaternion.Euler(0, -90, 0);
        // The kinematic body keeps gravity and push-out off the enemy. It still counts as a body,
        // which is what lets its box report contacts with the bodiless Wall triggers.
        enemy.AddComponent<Rigidbody>().isKinematic = true;
        enemy.AddComponent<EnemyCrab>().crabSpeed = 1.5f;

        Box("Erizo", "Untagged", 0.5f, 20, 1, 1, false).AddComponent<Erizo>();

        GameObject eel = Box("Eel", "Eel", 1, 34, 2, 1, false);
        eel.transform.rotation = Quaternion.Euler(0, 90, 0);
        eel.AddComponent<Rigidbody>().isKinematic = true;
        eel.AddComponent<Eel>();
        // The EelWall trigger stands one unit past the eel and holds a reference to it.
        Box("EelWall", "Untagged", 1, 35, 2, 1, true).AddComponent<eelWall>().eel = eel;

        GameObject hook = Make("Hook", "Hook", 1.5f, 46);
        hook.transform.rotation = Quaternion.Euler(-90, 0, 0);
        CapsuleCollider line = hook.AddComponent<CapsuleCollider>();
        line.radius = 0.3f;
        line.isTrigger = true;
        hook.AddComponent<TimeManager>();
        Hook hooking = hook.AddComponent<Hook>();
        hooking.quickTimeImage = quickTime;
        // Each sprite is named after Hook's constant, and Describe prints that name when the image
        // is shown.
        hooking.CrossS = new Sprite(Hook.Cross);
        hooking.SquareS = new Sprite(Hook.Square);
        hooking.TriangleS = new Sprite(Hook.Triangle);
        hooking.CircleS = new Sprite(Hook.Circle);
        hooking.L1S = new Sprite(Hook.L1);
        hooking.L2S = new Sprite(Hook.L2);
        hooking.R1S = new Sprite(Hook.R1);
        hooking.R2S = new Sprite(Hook.R2);

        // The Fall trigger spans y -2.5 to -1.5 across the floor gap. PitBottom, lower at y -4 to
        // -3, covers z 48.5 to 55.5 so the crab lands on it.
        Box("Fall", "Untagged", -2, 52, 1, 2, true).AddComponent<Fall>();
        Box("PitBottom", "Untagged", -3.5f, 52, 1, 7, false);

        // The cave trigger is four units tall and receives the music object further down.
        musicaTrigger cave = Box("CaveEntrance", "Untagged", 2, 60, 4, 1, true).AddComponent<musicaTrigger>();

        GameObject octopus = Make("Octavio", "Untagged", 3, 68);
        octopus.AddComponent<Animator>();
        octopus.AddComponent<Octavio>();
        Box("Tentaculo", "Untagged", 0.5f, 66, 1, 1, true).AddComponent<tentaculo>();

        Box("Goal", "Untagged", 0.5f, 72, 1, 1, true).AddComponent<Goal>();
        for (int step = 1; step <= 6; step++)
        {
            // Step 1 gives a ledge at y 2, z 76, and step 6 one at y 14.5, z 91 whose top is at y
            // 15. The second Goal at y 15.5, z 91 rests right on that top.
            Box("Ledge", "Untagged", step * 2.5f - 0.5f, 73 + step * 3, 1, 2, false);
        }
        Box("Goal", "Untagged", 15.5f, 91, 1, 1, true).AddComponent<Goal>();

        GameObject music = Make("Music", "Untagged", 0, 0);
        // Only the first of the two AudioSources is started. GetComponent<AudioSource> on Music
        // finds that first one.
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<AudioSource>();
        music.AddComponent<AmbientMusic>();
        cave.musica = music;

        GameObject bubbles = Make("Bubbles", "Untagged", 1, 25);
        bubbles.AddComponent<ParticleSystem>();
        bubbles.AddComponent<BubblesController>();

        GameObject fish = new GameObject("Fish");
        fish.AddComponent<Fish>();
        // Removing the fish from Engine.objects means the engine never runs or lists it. It exists
        // only as the value of flock.fish.
        Engine.objects.Remove(fish);
        Flock flock = Make("Flock", "Untagged", 6, 30).AddComponent<Flock>();
        flock.fish = fish;
        // The flock's target is its own transform at (0, 6, 30).
        flock.target = flock.transform;
        flock.minSpeed = 0.5f;
        flock.maxSpeed = 2;
        flock.neightborDistance = 3;
        flock.rotationSpeed = 1.5f;
    }
}
