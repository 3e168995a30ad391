using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EngineTests
{
    [Fact]
    public void SplashWaitsFourSecondsThenShowsSplashScene()
    {
        TestSupport.Start();
        Engine.Run(3.9f);
        Assert.Equal("Splash", TestSupport.SceneName);
        Engine.Run(0.2f);
        Assert.Equal("SplashScene", TestSupport.SceneName);
        Assert.NotNull(TestSupport.Find("Main_Scene_Manager"));
    }

    [Fact]
    public void PlayGameWithoutSavedLoginOpensLoginSceneWithOverlay()
    {
        TestSupport.Start("SplashScene");
        TestSupport.Click("Main_Scene_Manager/Play");
        Assert.True(TestSupport.Find("LoginOverlays").activeSelf);
        Engine.Step();
        Assert.Equal("login_scene", TestSupport.SceneName);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Engine.Step();
        Assert.True(TestSupport.Find("LoginOverlay").activeInHierarchy);
    }

    [Fact]
    public void PlayGameWhenLoggedInOpensLobby()
    {
        TestSupport.Start("SplashScene");
        PlayerPrefs.SetString("IsLoggedIN", "true");
        TestSupport.Click("Play");
        Engine.Step();
        Assert.Equal("choose_scene", TestSupport.SceneName);
    }

    [Fact]
    public void ConsoleShowsTheScreenAndTakesCommands()
    {
        TestSupport.Start();
        var output = new StringWriter();
        System.Console.SetIn(new StringReader("show\ntype Nothing 5\nwait 0.1\nquit\nshow\n"));
        System.Console.SetOut(output);
        try { Player.Program.Main(new string[0]); }
        finally { System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true }); }
        string text = output.ToString();
        Assert.Contains("scene Splash, time 0.0 s\nSplash\n", text);
        Assert.Contains("no active input field named Nothing", text);
        Assert.EndsWith("bye\n", text);
        Assert.Single(Regex.Matches(text, "scene Splash"));
    }

    [Fact]
    public void ExitQuitsThePlayer()
    {
        TestSupport.Start("SplashScene");
        TestSupport.Click("Exit");
        Assert.True(Engine.QuitRequested);
    }

    class AlertResult : IAlertResult
    {
        public readonly List<string> Calls = new List<string>();
        public void btnAlertOkClicked(GameObject gameObj) { Calls.Add("ok " + gameObj.name); }
        public void btnAlertCancelClicked(GameObject gameObj) { Calls.Add("cancel " + gameObj.name); }
    }

    [Fact]
    public void AlertsAndLoaderSitUnderTheirParent()
    {
        TestSupport.Start("SplashScene");
        GameObject parent = TestSupport.Find("Main_Scene_Manager");
        GameObject alert = GameUtils.showAlert(parent, "No chips left");
        Assert.Same(parent.transform, alert.transform.parent);
        Assert.Equal("No chips left", TestSupport.Text("alert-popup(Clone)/messageText"));
        TestSupport.Click("alert-popup(Clone)/btnOk");
        Assert.False(alert.activeSelf);
        Engine.Step();
        Assert.True(alert == null);

        var result = new AlertResult();
        GameObject confirm = GameUtils.showConfirmAlert(parent, "Leave the table?", result);
        Assert.Equal("Leave the table?", TestSupport.Text("alert-confirm-popup(Clone)/messageText"));
        TestSupport.Click("alert-confirm-popup(Clone)/btnCancel");
        TestSupport.Click("alert-confirm-popup(Clone)/btnOk");
        Assert.Equal(new[] { "cancel alert-confirm-popup(Clone)", "ok alert-confirm-popup(Clone)" }, result.Calls);

        GameObject loader = GameUtils.showLoader(parent);
        Assert.True(TestSupport.Find("loading-view(Clone)/loadingImage").activeInHierarchy);
        GameUtils.hideLoader(loader);
        Engine.Step();
        Assert.Null(Engine.Find("loading-view(Clone)"));
    }

    public class Probe : MonoBehaviour
    {
        public static readonly List<string> Calls = new List<string>();
        public Button okButton;
        public GameObject shopPopup;
        void Awake() { Calls.Add("Awake"); }
        void OnEnable() { Calls.Add("OnEnable"); }
        void Start() { Calls.Add("Start"); }
        void Update() { Calls.Add("Update " + Time.frameCount); if (Time.frameCount == 2) throw new IOException("boom"); }
        void OnDisable() { Calls.Add("OnDisable"); }
        void OnDestroy() { Calls.Add("OnDestroy"); }
        public IEnumerator Waits()
        {
            Calls.Add("co start " + Time.frameCount);
            yield return null;
            Calls.Add("co null " + Time.frameCount);
            yield return Inner();
            Calls.Add("co nested done " + Time.frameCount);
            yield return StartCoroutine(Inner());
            Calls.Add("co waited " + Time.frameCount);
            yield return new WaitForSeconds(1f);
            Calls.Add("co 1s " + Time.frameCount);
            yield return new WaitForEndOfFrame();
            Calls.Add("co end of frame " + Time.frameCount);
        }
        IEnumerator Inner() { yield return null; Calls.Add("inner " + Time.frameCount); }
    }

    [Fact]
    public void LifecycleCoroutinesAndExceptionsFollowUnity()
    {
        TestSupport.Start();
        Probe.Calls.Clear();
        var go = new GameObject("probe");
        var probe = go.AddComponent<Probe>();
        Assert.Equal(new[] { "Awake", "OnEnable" }, Probe.Calls);
        Assert.True(probe.okButton.gameObject.activeSelf);
        Assert.False(probe.shopPopup.activeSelf);
        Assert.Same(go.transform, probe.okButton.transform.parent);

        Engine.Step(2);
        Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update 1", "Update 2" }, Probe.Calls);
        Assert.Contains("IOException: boom", Engine.Log);

        Probe.Calls.Clear();
        probe.StartCoroutine(probe.Waits());
        Engine.Run(2f);
        Assert.Equal(new[] { "co start 2", "Update 3", "co null 3", "Update 4", "inner 4", "co nested done 4", "Update 5", "inner 5", "co waited 5" }, Probe.Calls.GetRange(0, 9));
        Assert.Contains("co 1s 35", Probe.Calls);
        Assert.Equal("co end of frame 35", Probe.Calls[Probe.Calls.IndexOf("co 1s 35") + 1]);

        Probe.Calls.Clear();
        Coroutine co = probe.StartCoroutine(probe.Waits());
        probe.StopCoroutine(co);
        go.SetActive(false);
        Engine.Step();
        Assert.Equal(new[] { "co start 62", "OnDisable" }, Probe.Calls);

        go.SetActive(true);
        Object.Destroy(go);
        Assert.True(go != null);
        Engine.Step();
        Assert.True(go == null);
        Assert.Equal(new[] { "co start 62", "OnDisable", "OnEnable", "Update 64", "OnDisable", "OnDestroy" }, Probe.Calls);
    }

    [Fact]
    public void DontDestroyOnLoadKeepsObjectsAcrossScenesAndInstantiateCopies()
    {
        TestSupport.Start();
        var kept = new GameObject("kept");
        Object.DontDestroyOnLoad(kept);
        var original = new GameObject("cell");
        var probe = original.AddComponent<Probe>();
        var copy = Object.Instantiate(original);
        copy.transform.SetParent(kept.transform);
        Probe copied = copy.GetComponent<Probe>();
        Assert.NotSame(probe, copied);
        Assert.Same(copy.transform, copied.okButton.transform.parent);
        Assert.Same(kept.transform, copy.transform.parent);

        SceneManager.LoadScene("SplashScene");
        Engine.Step();
        Assert.True(original == null);
        Assert.True(kept != null && copy != null);
        Assert.Equal("SplashScene", TestSupport.SceneName);
    }

    [System.Serializable]
    public class Profile { public string name; public int chips; public List<int> cards; public Seat seat; public int Level { get; set; } [SerializeField] long hidden = 7; public long Hidden => hidden; }
    [System.Serializable] public class Seat { public int no; }

    [Fact]
    public void JsonUtilityFollowsUnityRules()
    {
        string json = JsonUtility.ToJson(new Profile { chips = 5, Level = 3 });
        Assert.Equal("{\"name\":\"\",\"chips\":5,\"cards\":[],\"seat\":{\"no\":0},\"hidden\":7}", json);
        Profile p = JsonUtility.FromJson<Profile>("{\"name\":\"Asha\",\"Level\":9,\"hidden\":2}");
        Assert.Equal(("Asha", 0, 2L), (p.name, p.Level, p.Hidden));
        Assert.Throws<System.ArgumentException>(() => JsonUtility.FromJson<Profile>(""));
    }

    [Fact]
    public void PlayerPrefsPersistInTheDataFolderAndOtherHostsAreOffline()
    {
        TestSupport.Start();
        PlayerPrefs.SetString("UserName", "Asha");
        PlayerPrefs.SetFloat("Volume", 0.5f);
        Engine.Reset();
        Assert.Equal("Asha", PlayerPrefs.GetString("UserName"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal("none", PlayerPrefs.GetString("Volume", "none"));

        var www = new WWW("http://203.0.113.10/profile.png");
        Assert.True(www.isDone);
        Assert.Contains("offline", www.error);
        Assert.Empty(www.bytes);
    }
}
