using UnityEngine.SceneManagement;

public static class SceneMove
{
    public static void SceneChange_s(string _sceneName)
    {
        SceneManager.LoadScene(_sceneName);
    }
}
