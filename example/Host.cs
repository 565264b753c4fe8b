using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Unity's part: starts the game on a screen, presses buttons, runs frames, prints the screen, quits.
public static class Host
{
    // The store's listing of the products that NConfigGame names.
    static readonly Dictionary<string, string> listing = new Dictionary<string, string>
    {
        ["pack1"] = "$1.99", ["pack2"] = "$3.99", ["pack3"] = "$7.99", ["pack4"] = "$14.99",
        ["coins1"] = "$0.99", ["coins2"] = "$1.99", ["coins3"] = "$3.99", ["coins4"] = "$6.99", ["coins5"] = "$12.99",
        ["vip"] = "$4.99"
    };

    public static void Launch(int width = 1080, int height = 1920)
    {
        Screen.width = width;
        Screen.height = height;
        foreach (KeyValuePair<string, string> product in listing)
        {
            StoreStandIn.Prices[product.Key] = product.Value;
        }
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        Engine.Frame(0);
    }

    // Presses the button on the active GameObject of that name; else says why it can't be pressed.
    public static string Click(string name)
    {
        GameObject[] named = Engine.Objects.Where(o => o.name == name && o.GetComponent<Button>() != null).ToArray();
        GameObject shown = named.FirstOrDefault(o => o.activeInHierarchy);
        if (named.Length == 0)
        {
            return "There is no button named " + name + ".\n";
        }
        if (shown == null)
        {
            return name + " is hidden.\n";
        }
        Button button = shown.GetComponent<Button>();
        if (!button.interactable)
        {
            return name + " is not interactable.\n";
        }
        button.onClick.Invoke();
        Engine.Frame(0);
        return string.Empty;
    }

    // Runs frames of at most 0.1 s for that much game time.
    public static void Wait(double seconds)
    {
        for (double left = seconds; left > 1e-6; left -= 0.1)
        {
            Engine.Frame((float)Math.Min(0.1, left));
        }
    }

    // A line for each active object that shows something.
    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null).ToArray())
        {
            Describe(root, 0, screen);
        }
        return screen.ToString();
    }

    // Objects that show nothing themselves are named above those inside them that do.
    static void Describe(GameObject gameObject, int depth, StringBuilder screen)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        List<string> parts = new List<string>();
        Text text = gameObject.GetComponent<Text>();
        Image image = gameObject.GetComponent<Image>();
        Button button = gameObject.GetComponent<Button>();
        AudioSource audio = gameObject.GetComponent<AudioSource>();
        if (text != null)
        {
            parts.Add("\"" + text.text + "\"");
        }
        if (image != null && image.sprite != null)
        {
            parts.Add("<" + image.sprite.name + ">");
        }
        if (button != null)
        {
            parts.Add(button.interactable ? "[button]" : "[button, not interactable]");
        }
        if (audio != null && audio.isPlaying)
        {
            parts.Add("plays " + audio.clip.name + (audio.mute ? " (muted)" : string.Empty));
        }
        StringBuilder inside = new StringBuilder();
        foreach (Transform child in gameObject.transform)
        {
            Describe(child.gameObject, depth + 1, inside);
        }
        if (parts.Count > 0 || inside.Length > 0)
        {
            screen.Append(' ', depth * 2).AppendLine((gameObject.name + ": " + string.Join(" ", parts)).TrimEnd(' ', ':')).Append(inside);
        }
    }

    // Sends OnApplicationQuit, saves PlayerPrefs for the next launch and takes every object away.
    public static void Quit()
    {
        Application.Quit();
    }
}
