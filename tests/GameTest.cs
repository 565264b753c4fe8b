using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The game's singletons and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a first launch with an unpaid store, and quits at its end.
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        File.Delete(PlayerPrefs.path);
        StoreStandIn.Paid = false;
        StoreStandIn.Receipts.Clear();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Host.Quit();
        File.Delete(PlayerPrefs.path);
    }

    protected static void OpenMap(int width = 1080, int height = 1920)
    {
        Host.Launch(width, height);
        Click("Play");
    }

    protected static void OpenPlay()
    {
        OpenMap();
        Click("Level");
    }

    protected static void Click(string name) => Assert.Equal(string.Empty, Host.Click(name));

    protected static T Find<T>(string name) => Engine.Objects.First(o => o.name == name && o.activeInHierarchy).GetComponent<T>();

    protected static string Text(string name) => Find<Text>(name).text;
}
