/*
 * Runs the login screen. On start it attaches to the game controller, wires the buttons, polls for
 * sign-up bonus data and keeps retrying the network connection until it is ready. Guest, register
 * and website-linked logins set Tour_game_handler.instance.InsertType and then call GuestLogin.
 * Email login posts a form and branches on the response text. The SignUpBenefit and Alreadylogin
 * notifications are observed only while the component is enabled. LoginSuccessfully hides the
 * overlay and loads choose_scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using static JsonData.JsonUtils;

namespace AssemblyCSharp
{
    public class LoginSceneScript : BaseScene
    {
        public Button GuestLoginButton;
        public Button FacebookLoginButton;
        public LoginOverlay LoginOverlays;
        public FBController FBController;
        public Text BenefitText;
        public Text MessageText;
        public const string SignUpBenefit = "SignUpBenefit";
        public const string GetChatMessage = "GetChatMessage";
        public const string Alreadylogin = "Alreadylogin";
        /// <summary>
        /// Becomes true when the SignUpBenefit notification arrives, and that ends the polling loop
        /// in GetBonus.
        /// </summary>
        public bool isDefaultData = false;
        IGameController GameControllerInstance;
        /// <summary>
        /// Keeps the running reconnect loop so CheckForConnection can stop it before starting
        /// another, which stops two loops from calling Reconnect at once.
        /// </summary>
        Coroutine ReconnectCoroutine = null;


        [Header("Login Things")]
        public InputField Email_entered;
        public InputField Pass_entered;
        public GameObject Error_Login;

        public string SqlId;


        private void Awake()
        {
            FBController = new FBController();
            FBController.init();
        }

        private void OnEnable()
        {
            // Paired with the removals in OnDisable so these handlers never fire while the scene
            // object is disabled.
            this.AddObserver(GetSignupBenefit, SignUpBenefit);
            this.AddObserver(UserAlreadyLogin, Alreadylogin);
        }

        private void OnDisable()
        {
            this.RemoveObserver(GetSignupBenefit, SignUpBenefit);
            this.RemoveObserver(UserAlreadyLogin, Alreadylogin);
        }

        // Use this for initialization
        void Start()
        {
            // Keeps the screen on during the reconnect and bonus waits, which can take many
            // seconds.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            MessageText.text = string.Empty;
            GameControllerInstance = GameController.Instance;
            GameControllerInstance.AttachScene(this);
            StartCoroutine(GetBonus());

            // This uses the same GuestLogin path as Register_Clicked and differs only in the
            // InsertType value. The overlay stays up until LoginSuccessfully or UserAlreadyLogin
            // hides it.
            GuestLoginButton.onClick.AddListener(() => {
                Tour_game_handler.instance.InsertType = "Login";
                SoundManager.instance.StartAudioClickSound();
                GameControllerInstance.GuestLogin();
                LoginOverlays.ShowProgress();
            });

            FacebookLoginButton.onClick.AddListener(FacebookLogin);
            CheckForConnection();
        }

        /// <summary>
        /// Resuming from pause restarts the reconnect loop, because the connection may have dropped
        /// while the app was in the background.
        /// </summary>
        void OnApplicationPause(bool IsPause)
        {
            if (!IsPause)
            {
                CheckForConnection();
            }
        }

        void OnDestroy()
        {

        }

        public void FacebookLogin()
        {
            SoundManager.instance.StartAudioClickSound();
        }

        void CheckForConnection()
        {
            if (ReconnectCoroutine != null)
            {
                StopCoroutine(ReconnectCoroutine);
            }
            ReconnectCoroutine = StartCoroutine(ReconnectPhoton());
        }

        /// <summary>
        /// Waits one frame, shows the overlay, then calls Reconnect every 10 seconds until
        /// PhotonNetwork.connectedAndReady is true. It then hides the overlay and requests common
        /// data. If the client is already connected, the overlay appears for only about one frame.
        /// </summary>
        public IEnumerator ReconnectPhoton()
        {
            yield return null;
            LoginOverlays.ShowProgress();
            while (!PhotonNetwork.connectedAndReady)
            {
                PhotonNetwork.Reconnect();
                yield return new WaitForSeconds(10.0f);
            }

            LoginOverlays.HideProgress();
            GameController.Instance.GetCommonData();
        }

        void LoadNextScene()
        {
            SceneManager.LoadScene("choose_scene");
        }

        public override void ServerConnected()
        {
        }

        public override void ServerDisconnected()
        {
            CheckForConnection();
        }

        public override void LoginSuccessfully()
        {
            LoginOverlays.HideProgress();
            LoadNextScene();
        }

        public void GetSignupBenefit(object sender, object args)
        {
            // The flag is set before SetDefaultData, so polling stops even if filling the text
            // fails.
            isDefaultData = true;
            SetDefaultData();
        }

        /// <summary>
        /// Reads only benefits[0], so signupbenefit must hold at least one entry. For example, a
        /// FacebookPoint of 5000 gives "Get " + FormatScore(5000) + " Chips reward".
        /// </summary>
        public void SetDefaultData()
        {
            CommonUserDataPojo Pojo = PlayerConfig.GetCommonData();
            SignUpBenefit[] benefits = Pojo.signupbenefit;
            string FacebookBenefit = "Get " + CommonUtils.FormatScore(benefits[0].FacebookPoint) + " Chips reward";
            BenefitText.text = FacebookBenefit;
        }

        /// <summary>
        /// While no benefit data has arrived, it requests common data and waits 5 seconds whenever
        /// the connection is ready; otherwise it checks again each frame. Requests are therefore
        /// spaced about 5 seconds apart.
        /// </summary>
        public IEnumerator GetBonus()
        {
            yield return null;
            while (!isDefaultData)
            {
                if (PhotonNetwork.connectedAndReady)
                {
                    GameController.Instance.GetCommonData();
                    yield return new WaitForSeconds(5.0f);
                }
                yield return null;
            }
        }
        public void UserAlreadyLogin(object sender, object args)
        {
            LoginOverlays.HideProgress();
            // args must be a UserPojo, or the cast throws. When AlreadyPlaying is false the
            // handler only hides the overlay.
            UserPojo Pojo = (UserPojo)args;
            if (Pojo.AlreadyPlaying == true)
            {
                MessageText.text = Pojo.LogoutMsg;
            }
        }

        public void Register_Clicked()
        {
            Tour_game_handler.instance.InsertType = "Register";
            SoundManager.instance.StartAudioClickSound();
            GameControllerInstance.GuestLogin();
            LoginOverlays.ShowProgress();
        }

        /// <summary>
        /// Like Register_Clicked, but it also stores the typed email in tempEmail for the later
        /// login step.
        /// </summary>
        public void PlayerUpdateusingWebsite()
        {
            Tour_game_handler.instance.InsertType = "LoginWebsite";
            Tour_game_handler.instance.tempEmail = Email_entered.text;

            SoundManager.instance.StartAudioClickSound();
            GameControllerInstance.GuestLogin();
            LoginOverlays.ShowProgress();
        }

        public void Login_User_Cliked()
        {
            Tour_game_handler.instance.InsertType = "Login";
            SoundManager.instance.StartAudioClickSound();
            StartCoroutine(CheckUserExist());
        }

        /// <summary>
        /// Posts the typed email and password. A response of "0" or any request error shows
        /// Error_Login, and "1" goes to PlayerUpdateusingWebsite. Any other text is taken as the
        /// SQL id: it is saved to SqlId, the login flags are stored, and Login_User is called.
        /// </summary>
        IEnumerator CheckUserExist()
        {
            string UserEmail = Email_entered.text;
            string UserPass = Pass_entered.text;

            WWWForm form = new WWWForm();
            form.AddField("emailPost", UserEmail);
            form.AddField("passwordPost", UserPass);

            WWW www = new WWW("https://game-portal.example/gamelogin", form);
            // Resumes only after the request has finished, so the isDone loop below finds it
            // already done.
            yield return www;
            

            Debug.Log("aaaaaaaaa  " + www.text);

            LoginOverlays.gameObject.SetActive(true);
            while (!www.isDone)
            {
                yield return null;
            }

            LoginOverlays.gameObject.SetActive(false);

            // The error check comes first, so a failed request goes to the error panel even when
            // its text is "1".
            if (www.text == "0" || !string.IsNullOrEmpty(www.error))
            {
                Debug.Log("User email or password is incorrect");
                Error_Login.SetActive(true);
            }
            else if(www.text == "1")
            {
                PlayerUpdateusingWebsite();
            }
            else
            {
                Debug.Log("Logged In Successfully");
                // A response of "42" makes SqlId "42", and that value is passed to Login_User.
                SqlId = www.text;                

                Tour_game_handler.instance.InsertType = "Login";
                // These PlayerPrefs keys persist across sessions: the login flag and the email
                // that was used.
                PlayerPrefs.SetString("IsLoggedIN", "true");
                PlayerPrefs.SetString("Reg_email", UserEmail);

                GameController.Instance.Login_User(SqlId, UserEmail);
                LoginOverlays.ShowProgress();
            }

            Debug.Log(www.text);
        }



        public void Login_Using_website()
        {
            Tour_game_handler.instance.InsertType = "Login";
            SoundManager.instance.StartAudioClickSound();
            StartCoroutine(CheckUser_webLogin());
        }

        /// <summary>
        /// Sends only the email taken from LoginDataUsing_web.instance. There is no "1" branch
        /// here, so any text other than "0" counts as an id when there is no error.
        /// </summary>
        IEnumerator CheckUser_webLogin()
        {
            // The overlay is shown before the request starts here, whereas CheckUserExist shows it
            // only after the response.
            LoginOverlays.gameObject.SetActive(true);

            WWWForm form = new WWWForm();
            form.AddField("emailPost", LoginDataUsing_web.instance.WebLogin_email);

            WWW www = new WWW("https://game-portal.example/weblogin.php", form);
            yield return www;

            while (!www.isDone)
            {
                yield return null;
            }

            LoginOverlays.gameObject.SetActive(false);

            if (www.text == "0" || !string.IsNullOrEmpty(www.error))
            {
                Debug.Log("User email or password is incorrect");
                Error_Login.SetActive(true);
            }           
            else
            {
                Debug.Log("Logged In Successfully");
                SqlId = www.text;

                Tour_game_handler.instance.InsertType = "Login";
                PlayerPrefs.SetString("IsLoggedIN", "true");
                PlayerPrefs.SetString("Reg_email", LoginDataUsing_web.instance.WebLogin_email);

                GameController.Instance.Login_User(SqlId, LoginDataUsing_web.instance.WebLogin_email);
                LoginOverlays.ShowProgress();
            }

            Debug.Log(www.text);
        }
    }
}
