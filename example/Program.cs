// The start: plays the host's part that Unity plays for the game. It registers the two scenes, opens the
// menu and reads commands from standard input until the game quits, printing after each what changed on
// the screen. The end of input quits too, so that PlayerPrefs are saved.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static Dictionary<string, string> screen = new Dictionary<string, string>();

    static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.Frame();
        Print();
        string line;
        while (!Host.Quitting && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string message = null;
            try
            {
                if (words.Length == 2 && words[0] == "press")
                    message = Host.Press(words[1]);
                else if (words.Length == 5 && words[0] == "swipe")
                    Host.Swipe(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])));
                else if (words.Length == 2 && words[0] == "wait")
                    Host.Run(Number(words[1]));
                else
                    throw new FormatException();
            }
            catch (FormatException)
            {
                message = "Commands: press NAME, swipe X1 Y1 X2 Y2, wait SECONDS";
            }
            if (message != null)
                Console.WriteLine(message);
            Print();
        }
        if (!Host.Quitting)
            Application.Quit();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // One line for each active object with a Text, an Image or a Button: + where it appeared or changed,
    // - where it went away.
    static void Print()
    {
        var now = new Dictionary<string, string>();
        foreach (var gameObject in Host.Objects.Where(o => o.activeInHierarchy))
        {
            var parts = new List<string>();
            var text = gameObject.GetComponent<Text>();
            if (text && text.enabled)
                parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
            var image = gameObject.GetComponent<Image>();
            if (image)
                parts.Add("fill " + image.fillAmount);
            var button = gameObject.GetComponent<Button>();
            if (button)
                parts.Add(button.interactable ? "[button]" : "[locked button]");
            if (parts.Count > 0)
                now[PathOf(gameObject)] = string.Join(" ", parts);
        }
        foreach (var pair in now)
            if (!screen.ContainsKey(pair.Key) || screen[pair.Key] != pair.Value)
                Console.WriteLine("+ " + pair.Key + ": " + pair.Value);
        foreach (var pair in screen)
            if (!now.ContainsKey(pair.Key))
                Console.WriteLine("- " + pair.Key + ": " + pair.Value);
        screen = now;
    }

    static string PathOf(GameObject gameObject)
    {
        Transform parent = gameObject.transform.parent;
        return parent ? PathOf(parent.gameObject) + "/" + gameObject.name : gameObject.name;
    }
}
