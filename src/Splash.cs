/*
 * Waits four seconds after Start, then loads the scene named "SplashScene". WaitForSeconds uses
 * scaled time, so a lowered Time.timeScale stretches the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(PlaySplashScreen(4));
    }
    IEnumerator PlaySplashScreen(float timer)
    {
        yield return new WaitForSeconds(timer);
        SceneManager.LoadScene("SplashScene");

    }
}
