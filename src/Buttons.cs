/*
 * UI button handlers: one quits the application, the other loads the scene named by its string
 * argument.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitonClick : MonoBehaviour
{
    public void ExitGame()
    {
        Application.Quit();
    }
}

public class LoadSceneOnClick : MonoBehaviour
{
    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
