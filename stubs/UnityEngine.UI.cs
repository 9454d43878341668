// Stand-in for the engine's UI, scene and social parts (UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.SocialPlatforms): only what the game's scripts call.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    /// <summary>As a slider's handle can't leave its track, value stays between minValue and maxValue.</summary>
    public class Slider : Behaviour
    {
        float min, max = 1f, current;
        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public float value { get { return current; } set { current = System.Math.Clamp(value, min, max); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineLoop.PendingScene = sceneName; }
    }
}

// patientIN names this namespace and uses nothing in it.
namespace UnityEngine.SocialPlatforms
{
}
