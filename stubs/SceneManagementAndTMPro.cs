// The stand-in's scene loading, and TextMeshPro's text.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Unlike Unity, this returns no AsyncOperation, and the scene swaps at the end of the
        /// current Step.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => Engine.loading = sceneName;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}
