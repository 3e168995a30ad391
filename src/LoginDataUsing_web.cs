using UnityEngine;

/// <summary>
/// The login scene's bridge to the website that hosts the game: the page hands the signed-in user's e-mail
/// to this object by name (SendMessage("LoginDataUsing_web", "ReceiveEmail", email)); the web login button
/// (LoginSceneScript.Login_Using_website) then logs that user in.
/// </summary>
public class LoginDataUsing_web : MonoBehaviour
{
    public static LoginDataUsing_web instance;
    public string WebLogin_email;

    void Awake()
    {
        instance = this;
    }

    public void ReceiveEmail(string Email)
    {
        WebLogin_email = Email;
    }
}
