// A stand-in for Unity's engine, not the engine: the UI components that src/ calls.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }

    /// <summary>minValue is 0; value stays between it and maxValue.</summary>
    public class Slider : Component
    {
        public float maxValue = 1;
        float current;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, 0, maxValue);
        }

        public float normalizedValue => value / maxValue;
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
        internal static int active;
        internal static int? next;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
    }
}
