// What the "login_scene" file would hold beyond blank objects: the error and forgotten-password panels start hidden.
using AssemblyCSharp;
using UnityEngine;

namespace Player
{
    public class LoginScene : MonoBehaviour
    {
        void Awake()
        {
            FindObjectOfType<LoginSceneScript>().Error_Login.SetActive(false);
            forgetpassword Forget = FindObjectOfType<forgetpassword>();
            Forget.fpass.SetActive(false);
            Forget.fpassError.SetActive(false);
        }
    }
}
