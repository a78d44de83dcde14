using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        System.Console.SetOut(log);
        Load("MainLevel");
    }

    protected static void Load(string scene)
    {
        Scenes.Register();
        Time.timeScale = 1f;
        Input.Clear();
        Application.quitRequested = false;
        SceneManager.LoadScene(scene);
        Engine.Run(2 / 60f);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void Hold(string button, float seconds)
    {
        Input.Hold(button);
        Engine.Run(seconds);
        Input.Release(button);
        Engine.Run(1 / 60f);
    }

    protected static void MoveTo(string name, float x)
    {
        Find(name).transform.position = new Vector3(x, 0.5f, 0f);
        Engine.Run(1 / 60f);
    }

    protected static void OpenValve(string device)
    {
        Hold("Slot1" + device, 1 / 60f);
        Hold("Interact" + device, 0.6f);
    }
}
