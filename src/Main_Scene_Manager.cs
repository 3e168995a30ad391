/*
 * Drives the start menu. It forces landscape, publishes itself through a static field in Awake,
 * and sends PlayGame to choose_scene when IsLoggedIN is "true", or else to scene index 1 with a
 * short login overlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Main_Scene_Manager : MonoBehaviour {

    public static Main_Scene_Manager inatance;
    
    public LoginOverlay LoginOverlays;
    // Use this for initialization

    void Awake()
    {
        inatance = this;
    }

    void Start () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	

    public void MoveToWebSite()
    {

    }
    
    public void PlayGame()
    {
        if (PlayerPrefs.GetString("IsLoggedIN", "false") == "true")
        {
            SceneManager.LoadScene("choose_scene");
        }else
        {
            // LoadScene completes on the next frame, so StartCoroutine still runs here, but the
            // overlay's hide step only happens if this object outlives the load.
            SceneManager.LoadScene(1);
            StartCoroutine(OverLay());
        }
       
    }

    public void Exit()
    {
        Application.Quit();
    }



    /// <summary>
    /// Shows the progress overlay for half a second, then hides it.
    /// </summary>
    IEnumerator OverLay()
    {
        LoginOverlays.ShowProgress();
        yield return new WaitForSeconds(0.5f);
        LoginOverlays.HideProgress();

    }
}
