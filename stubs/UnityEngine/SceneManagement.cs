// Stand-in for the Unity engine (not Unity itself): scenes by build index; Host.Scenes holds the
// builders.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };

        // The scene loads at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation(sceneBuildIndex);
            Host.loads.Add(operation);
            return operation;
        }
    }
}
