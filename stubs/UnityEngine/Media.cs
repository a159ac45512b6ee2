// A stand-in for Unity's engine: animation, sound, particles and renderers, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public HashSet<string> triggers = new HashSet<string>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return triggers.Contains(name) || bools.GetValueOrDefault(name);
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;

        public bool isPlaying { get; private set; }

        public float volume
        {
            get => level;
            set => level = Mathf.Clamp01(value);
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        float playedAt = float.NegativeInfinity;

        /// <summary>
        /// This reports playing for one second of game time after Play, whatever the system's
        /// settings. Unity follows the system's duration, looping and living particles.
        /// </summary>
        public bool isPlaying => Time.time - playedAt < 1;

        public void Play()
        {
            playedAt = Time.time;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
