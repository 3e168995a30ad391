/*
 * Posts a mobile number and an email to a password-reset endpoint and acts on the reply text. "0"
 * or any transport error shows the error panel. "1" returns to the login panel. Any other reply
 * leaves all panels as they are. forget_password and back_game only toggle panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public class forgetpassword : MonoBehaviour
{
    public GameObject fpass;
    public GameObject fpassError;
    public GameObject login_back;
    public Text Email;
    public Text Nmber;

    public void forget_password()
    {
        fpass.SetActive(true);
    }
    public void Forget()
    {
        Debug.Log("working");
        StartCoroutine(forget());
    }

    IEnumerator forget()
    {
        WWWForm form = new WWWForm();
        form.AddField("mobilePost", Nmber.text);
        form.AddField("EmailPost", Email.text);

        WWW www = new WWW("https://games.example/game-forget-password.php", form);
        
        Debug.Log("here working aur not"+Email.text+ "and number"+Nmber);
        // Yielding the WWW already waits for completion, so the isDone loop below normally exits
        // at once.
        yield return www;
        while (!www.isDone)
        {
            yield return null;
        }
        Debug.Log("yes " + www.text);
        // A network error is treated like a "0" reply, so failures show the error panel rather
        // than leaving the form open.
        if (www.text == "0" || !string.IsNullOrEmpty(www.error))
        {
            fpassError.SetActive(true);
            fpass.SetActive(false);
        }
        else if (www.text == "1")
        {
            login_back.SetActive(true);
            fpass.SetActive(false);
            fpassError.SetActive(false);
        }
    }
    public void back_game()
    {
        fpass.SetActive(false);
        login_back.SetActive(true);
    }
}
