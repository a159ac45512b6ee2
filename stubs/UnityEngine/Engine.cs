// A stand-in for Unity's engine: the frame loop, scenes, time and input that the host drives.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int resumeFrame;
        }

        public static System.Action[] scenes;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyed = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        internal static AsyncOperation loading;
        internal static int sceneIndex;
        internal static int frame;

        public static void Start(System.Action[] sceneBuilders, int firstScene)
        {
            scenes = sceneBuilders;
            Time.Reset();
            Input.horizontal = 0;
            Input.buttonDown = null;
            Load(firstScene);
        }

        public static void Frame(float unscaledDeltaTime)
        {
            frame++;
            Time.Advance(unscaledDeltaTime);
            foreach (Animator animator in Active().SelectMany(o => o.components.OfType<Animator>()))
            {
                animator.triggers.Clear();
            }
            for (int i = 0; i < objects.Count; i++)
            {
                Run(objects[i], null);
            }
            while (Time.fixedT + Time.fixedDeltaTime <= Time.t)
            {
                Time.fixedT += Time.fixedDeltaTime;
                Time.inFixed = true;
                RunAll("FixedUpdate");
                Physics.Step();
                Time.inFixed = false;
            }
            RunAll("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.resumeFrame <= frame && routine.resumeAt <= Time.realtime)
                {
                    routines.Remove(routine);
                    Resume(routine);
                }
            }
            RunAll("LateUpdate");
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject) || !r.owner.gameObject.activeSelf);
            if (loading != null && loading.allowSceneActivation)
            {
                Load(loading.sceneIndex);
            }
            Input.buttonDown = null;
        }

        static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            loading = null;
            sceneIndex = index;
            scenes[index]();
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(o => o.activeSelf).ToList();
        }

        static void RunAll(string methodName)
        {
            foreach (GameObject gameObject in Active())
            {
                Run(gameObject, methodName);
            }
        }

        static void Run(GameObject gameObject, string methodName)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!gameObject.activeSelf || !behaviour.enabled)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start", null);
                }
                if (methodName != null)
                {
                    behaviour.Call(methodName, null);
                }
            }
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                return;
            }
            WaitForSecondsRealtime wait = routine.steps.Current as WaitForSecondsRealtime;
            routine.resumeAt = Time.realtime + (wait == null ? 0 : wait.seconds);
            routine.resumeFrame = frame + 1;
            routines.Add(routine);
        }
    }

    public static class Time
    {
        internal static double t, fixedT, realtime;
        internal static bool inFixed;
        static float frameDelta;

        public static float timeScale;
        public static float fixedDeltaTime;
        public static float unscaledDeltaTime;

        public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
        public static float time => (float)(inFixed ? fixedT : t);
        public static float fixedTime => (float)fixedT;

        internal static void Reset()
        {
            t = fixedT = realtime = 0;
            timeScale = 1;
            fixedDeltaTime = 0.02f;
        }

        internal static void Advance(float unscaled)
        {
            unscaledDeltaTime = unscaled;
            realtime += unscaled;
            frameDelta = unscaled * timeScale;
            t += frameDelta;
        }
    }

    public static class Input
    {
        public static float horizontal;
        public static string buttonDown;

        public static bool anyKeyDown => buttonDown != null;

        /// <summary>
        /// Any axis but Horizontal gives 0 here, where Unity throws an ArgumentException for an
        /// axis not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return axisName == "Horizontal" ? horizontal : 0;
        }

        /// <summary>
        /// A button name that matches nothing just gives false here, whereas Unity throws an
        /// ArgumentException for a button it does not know.
        /// </summary>
        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == buttonDown;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// This draws nothing. Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }
    }

    public class HeaderAttribute : System.Attribute
    {
        /// <summary>
        /// The header text is dropped here, while Unity's attribute keeps it in a field for the
        /// Inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : System.Attribute
    {
        /// <summary>
        /// The limits are dropped here, while Unity's attribute keeps min and max in fields for the
        /// Inspector.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}
