// A stand-in for Unity's engine: the UI and scene types, only what the game's scripts and the example call.
namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int sceneIndex;
        /// <summary>
        /// Progress is a plain field that starts at 0.9 in this stub, unlike Unity, whose engine
        /// updates it as the scene loads.
        /// </summary>
        public float progress = 0.9f;
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.sceneIndex };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadSceneAsync(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Engine.loading = new AsyncOperation { sceneIndex = sceneBuildIndex };
        }
    }
}
