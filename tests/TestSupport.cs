using System;
using System.IO;
using System.Linq;
using System.Threading;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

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

    /// <summary>Steps frames (at least a real millisecond each, for the portal's HTTP answers) until done.</summary>
    public static bool Until(Func<bool> done, float seconds = 15)
    {
        return Engine.RunUntil(() => { Thread.Sleep(1); return done(); }, seconds);
    }

    /// <summary>A statement on the game's database, @u the player's id and @p0, @p1... the values; the first value it reads.</summary>
    public static string Sql(string sql, params object[] values)
    {
        using (var db = StandIn.Database.Open())
        {
            var command = db.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("@u", (object)PlayerConfig.GetPlayerData().UserID ?? DBNull.Value);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return Convert.ToString(command.ExecuteScalar());
        }
    }

    /// <summary>A new guest from the login scene to the lobby, its name shown; the SQL, if any, first changes the game's data.</summary>
    public static void ToLobby(string sql = null)
    {
        Start("login_scene");
        if (sql != null)
            Sql(sql);
        Assert.True(Until(() => PhotonNetwork.connectedAndReady && Engine.Find("GuestLoginButton") != null));
        Click("GuestLoginButton");
        Assert.True(Until(() => SceneName == "choose_scene" && Engine.Find("UserName") != null && Text("UserName") != ""));
    }

    /// <summary>ToLobby, then the lobby's button (on its panel, if any); returns once the cards are dealt.</summary>
    public static void ToTable(string sql = null, string button = "TeenPattiButton", string panel = null)
    {
        ToLobby(sql);
        Engine.Run(1);
        if (panel != null)
        {
            Click(panel);
            Engine.Step();
        }
        Click(button);
        Assert.True(Engine.RunUntil(() => SceneName == "TeenPattiGamePlay" && Me.Cards.Length == 3, 30));
    }

    public static TableController Table { get { return TableController.instance; } }
    public static PlayerController[] Seats { get { return TableGameScript.Instance.PlayerContainer.Players; } }
    public static PlayerController Me { get { return TableGameScript.Instance.PlayerContainer.GetPlayerUsingLocal(0); } }
    public static bool MyTurnNow { get { return Me.WaveView.activeSelf; } }
    public static int Winners { get { return Seats.Count(p => p.WinnerTextImage.activeSelf); } }
    public static string CardArt(Card card) { return "cards/" + card.cardType + "_" + card.cardNumber; }

    public static void UntilMyTurn()
    {
        Assert.True(Engine.RunUntil(() => MyTurnNow, 60));
    }
}
