using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Starts the player fresh and acts on it as a person would.</summary>
public static class TestSupport
{
    /// <summary>Fresh data folder, engine and game server; the build's scenes registered; the first scene loaded
    /// (or the named one, loaded and its first frame run).</summary>
    public static void Start(string scene = null)
    {
        string folder = Path.Combine(Path.GetTempPath(), "teenpatti-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        StandIn.Settings.DataFolder = folder;
        Engine.Reset();
        PhotonStandIn.Server.Reset();
        Player.Scenes.Register();
        Engine.LoadFirstScene();
        if (scene != null) { SceneManager.LoadScene(scene); Engine.Step(); }
    }

    /// <summary>The active object by name (or path a/b); fails the test when there is none.</summary>
    public static GameObject Find(string name)
    {
        return Engine.Find(name) ?? throw new InvalidOperationException("no active object " + name + "\n" + Engine.Describe());
    }

    /// <summary>Clicks the active, interactable Button named so (frames are not stepped).</summary>
    public static void Click(string objectName)
    {
        if (!Engine.Click(objectName)) throw new InvalidOperationException("no active, interactable button " + objectName + "\n" + Engine.Describe());
    }

    /// <summary>Types into the active InputField named so.</summary>
    public static void Type(string objectName, string text)
    {
        if (!Engine.Type(objectName, text)) throw new InvalidOperationException("no active input field " + objectName + "\n" + Engine.Describe());
    }

    /// <summary>The text of the object's own Text, else of the first active Text under it.</summary>
    public static string Text(string name)
    {
        Text t = Find(name).GetComponentsInChildren<Text>().FirstOrDefault();
        return t?.text ?? throw new InvalidOperationException("no Text under " + name);
    }

    public static string SceneName { get { return SceneManager.GetActiveScene().name; } }
}
