using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Tests play the home scene that host/ builds.
public abstract class SceneTest
{
    // A new home scene over these saved values only.
    protected static void Start(params (string key, int value)[] _prefs)
    {
        StandIn.Unload();
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in _prefs)
            PlayerPrefs.SetInt(key, value);
        TicketData.Instance.LoadBeforeTime();
        HomeScene.Build();
    }

    protected static T Get<T>(string _name) => HomeScene.Objects[_name].GetComponent<T>();
    protected static string TextOf(string _name) => Get<Text>(_name).text;
    protected static bool Shown(string _name) => HomeScene.Objects[_name].activeInHierarchy;
    protected static int Dance(string _name) => Get<Animator>(_name).GetInteger("DanceValue");

    // What the engine's console shows while _action runs.
    protected static string Logged(Action _action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { _action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
