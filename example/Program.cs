using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Program
{
    static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.RunFrame(1f / 60);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && !Command(words))
                Console.WriteLine("Can't read: " + line);
            if (Application.quitRequested)
            {
                Console.WriteLine("Application.Quit was asked for: the game ends.");
                return;
            }
        }
        Console.WriteLine("End of input.");
    }

    static bool Command(string[] words)
    {
        string name = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "press" when words.Length == 2:
                Input.Hold(name);
                return true;
            case "release" when words.Length == 2:
                Input.Release(name);
                return true;
            case "axis" when words.Length == 3 && float.TryParse(words[2], out float value):
                Input.SetAxis(name, value);
                return true;
            case "key" when words.Length == 2 && Enum.TryParse(name, out KeyCode key):
                Input.Press(key);
                return true;
            case "click" when words.Length is 3 or 4 && GameObject.Find(name) != null:
                GameObject.Find(name).SendMessage(words[2], words.Length == 4 ? words[3] : null);
                return true;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                Engine.Run(seconds);
                Show();
                return true;
        }
        return false;
    }

    static void Show()
    {
        Console.WriteLine($"-- {Time.time:0.00} s, time scale {Time.timeScale}");
        foreach (GameObject obj in Engine.activeObjects)
        {
            Vector3 position = obj.transform.position;
            string line = $"{obj.name} ({position.x:0.00}, {position.y:0.00})";
            SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
            if (renderer != null)
                line += renderer.enabled ? " sprite " + renderer.sprite?.name : " sprite off";
            if (obj.GetComponent<Text>() != null)
                line += " text \"" + obj.GetComponent<Text>().text + "\"";
            if (obj.GetComponent<Canvas>() != null)
                line += obj.GetComponent<Canvas>().enabled ? " canvas on" : " canvas off";
            if (obj.GetComponent<Tilemap>() != null)
                line += $" alpha {obj.GetComponent<Tilemap>().color.a:0.00}";
            Animator animator = obj.GetComponent<Animator>();
            if (animator != null)
                line += $" State {animator.GetInteger("State")} Direction {animator.GetInteger("Direction")}";
            Console.WriteLine(line);
        }
    }
}
