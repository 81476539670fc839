// The host's part: loads MainScene, then runs frames on keys typed at the console, a line at a time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // Each key holds an input at a value
    private static readonly Dictionary<string, (string, float)> KEYS = new Dictionary<string, (string, float)>
    {
        { "left", ("Player1X", -1) },
        { "right", ("Player1X", 1) },
        { "up", ("Player1Y", 1) },
        { "down", ("Player1Y", -1) },
        { "enter", ("Restart", 1) },
        { "esc", ("Escape", 1) }
    };

    private static bool _quit;

    static Program()
    {
        Application.quitting += () => _quit = true;
    }

    public static void Main()
    {
        Start();
        string lLine = Console.ReadLine();
        while (lLine != null && Run(lLine))
        {
            lLine = Console.ReadLine();
        }
    }

    public static void Start()
    {
        _quit = false;
        SceneManager.Register("MainScene", MainScene.Build);
        SceneManager.LoadScene("MainScene");
    }

    // Holds the line's keys for as many frames as its last word says (1 when it isn't a number),
    // then prints the screen; false once the game has quit.
    public static bool Run(string aLine)
    {
        string[] lWords = aLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int lFrames = lWords.Length > 0 && int.TryParse(lWords[^1], out int lCount) ? lCount : 1;
        Input.values.Clear();
        foreach (string lWord in lWords)
        {
            if (KEYS.TryGetValue(lWord, out (string, float) lKey))
            {
                Input.values[lKey.Item1] = lKey.Item2;
            }
        }
        for (int i = 0; i < lFrames && !_quit; i++)
        {
            Engine.Frame();
        }
        if (!_quit)
        {
            Print();
        }
        return !_quit;
    }

    // The pot's position, then the texts and images on screen
    private static void Print()
    {
        foreach (GameObject lObject in Engine.objects)
        {
            if (lObject.tag == "Player")
            {
                Console.WriteLine("pot " + lObject.transform.position);
            }
            Text lText = lObject.GetComponent<Text>();
            Image lImage = lObject.GetComponent<Image>();
            if (lObject.activeSelf && lText != null)
            {
                Console.WriteLine("text " + lText.color + ": " + lText.text);
            }
            if (lObject.activeSelf && lImage != null)
            {
                Console.WriteLine("image: " + lImage.sprite.name);
            }
        }
    }
}
