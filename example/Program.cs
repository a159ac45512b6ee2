/*
 * Runs the game as a text loop: Main builds the level, then turns each input line into input state
 * plus a number of engine frames, and prints the resulting status. Commands set Input.horizontal
 * or Input.buttonDown, step Engine.Frame, and report time, scene, the crab's position and every
 * active UI element. Click instead sends a button's message straight to GameManager without
 * running a frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// The start: the host's part. Builds the level, reads one command a line and prints what the player sees.
public static class Program
{
    /// <summary>
    /// At timeScale 1 each frame advances time by exactly the stub's fixedDeltaTime of 0.02, so
    /// every frame runs one FixedUpdate and one physics step.
    /// </summary>
    const float FrameTime = 0.02f;

    public static void Main()
    {
        Level.Start();
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            System.Console.WriteLine(Command(line));
        }
    }

    public static string Command(string line)
    {
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 1 ? words[1] : "";
        // A missing or non-numeric count leaves frames at 0. In that case "right" alone runs no
        // frame and only reports the status.
        int.TryParse(argument, out int frames);
        switch (verb)
        {
            case "right":
            Hold(1, frames);
            break;

            case "left":
            Hold(-1, frames);
            break;

            case "wait":
            Hold(0, frames);
            break;

            case "press":
            // The button counts as down for exactly one frame, because Engine.Frame clears
            // buttonDown at its end.
            Input.buttonDown = argument;
            Hold(0, 1);
            break;

            case "click":
            return Click(argument) + Status();

            case "look":
            return string.Concat(Engine.objects.Where(o => o.activeSelf).Select(o => $"{o.name} {o.transform.position}{Describe(o)}\n")) + Status();

            default:
            return "unknown command: " + line;
        }
        return Status();
    }

    /// <summary>
    /// The axis is held for the given number of frames, then released. With 0 frames nothing runs.
    /// </summary>
    static void Hold(float horizontal, int frames)
    {
        Input.horizontal = horizontal;
        for (int frame = 0; frame < frames; frame++)
        {
            Engine.Frame(FrameTime);
        }
        Input.horizontal = 0;
    }

    static string Click(string button)
    {
        // "retry" and "return" are mapped to the object names. Any other word is used as typed.
        string name = button == "retry" ? "Retry" : button == "return" ? "Return" : button;
        GameObject shown = GameObject.Find(name);
        // Find only sees active objects, so a hidden Retry or Return button is reported as absent
        // until something shows it.
        if (shown == null || shown.GetComponent<Button>() == null || !shown.GetComponent<Button>().interactable)
        {
            return "no " + button + " button to click\n";
        }
        // The message is named after the button, so God receives Retry or Return as a method call.
        GameObject.Find("GameManager").SendMessage(name);
        return "";
    }

    static string Status()
    {
        string status = $"t {Time.time:0.00} | scene {SceneManager.GetActiveScene().buildIndex}";
        foreach (GameObject shown in Engine.objects.Where(o => o.activeSelf))
        {
            if (shown.CompareTag("Player"))
            {
                status += $" | crab {shown.transform.position}";
            }
            else if (shown.components.Any(c => c.GetType().Namespace == "UnityEngine.UI"))
            {
                status += $" | {shown.name}{Describe(shown)}";
            }
        }
        return status;
    }

    /// <summary>
    /// Each component contributes its own fragment and the fragments are joined in component order.
    /// A shown, transparent panel, for example, reads " alpha 0.00".
    /// </summary>
    static string Describe(GameObject shown)
    {
        string seen = "";
        foreach (Component part in shown.components)
        {
            seen += part switch
            {
                Transform turned when turned.rotation.eulerAngles.y != 0 => $" turned {turned.rotation.eulerAngles.y:0}",
                Slider slider => $" value {slider.value:0.00}",
                Text text => $" \"{text.text}\"",
                Button button => button.interactable ? " [button]" : " [button, greyed out]",
                Image image => (image.sprite == null ? "" : " " + image.sprite.name) + $" alpha {image.color.a:0.00}",
                AudioSource audio when audio.isPlaying => $" sound playing (volume {audio.volume:0.00})",
                ParticleSystem particles when particles.isPlaying => " bubbles",
                Renderer renderer when !renderer.enabled => " hidden",
                Animator animator => string.Concat(animator.bools.Where(b => b.Value).Select(b => " " + b.Key).Concat(animator.triggers.Select(t => " " + t))) + (animator.enabled ? "" : " frozen"),
                _ => ""
            };
        }
        return seen;
    }
}
