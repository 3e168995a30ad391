/*
 * Shows the overlay by activating its object and the attached ProgressLoader, with or without a
 * message, and hides it by deactivating both.
 */
using UnityEngine;

public class LoginOverlay : MonoBehaviour
{
    public ProgressLoader progressLoader;

    public void ShowProgress()
    {
        this.gameObject.SetActive(true);
        progressLoader.Show();
    }

    public void ShowProgress(string message)
    {
        this.gameObject.SetActive(true);
        progressLoader.Show(message);
    }

    public void HideProgress()
    {
        this.gameObject.SetActive(false);
        progressLoader.Hide();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
