// What the "login_scene" file would hold beyond blank objects: the error and forgotten-password panels start hidden;
// the buttons for e-mail login, register, website login and the forgotten password, and inside that panel its fields
// and its Forget and Back buttons.
using AssemblyCSharp;
using UnityEngine;
using static Player.SceneWiring;

namespace Player
{
    public class LoginScene : MonoBehaviour
    {
        void Awake()
        {
            LoginSceneScript Login = FindObjectOfType<LoginSceneScript>();
            Login.Error_Login.SetActive(false);
            forgetpassword Forget = FindObjectOfType<forgetpassword>();
            Forget.fpass.SetActive(false);
            Forget.fpassError.SetActive(false);
            Button(Login.transform, "LoginButton", Login.Login_User_Cliked);
            Button(Login.transform, "RegisterButton", Login.Register_Clicked);
            Button(Login.transform, "WebsiteLoginButton", Login.Login_Using_website);
            Button(Login.transform, "ForgotPasswordButton", Forget.forget_password);
            Put(Forget.fpass, Forget.Email, Forget.Nmber);
            Button(Forget.fpass.transform, "ForgetButton", Forget.Forget);
            Button(Forget.fpass.transform, "BackButton", Forget.back_game);
        }
    }
}
