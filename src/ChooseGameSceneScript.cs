/*
 * Runs the lobby scene, where a player picks a table or card-game variation, sees their chips,
 * hammers, name and picture, and opens the shop, profile, inbox, bonus and friends popups. Server
 * results such as scores, bonus times, referral and inbox replies and avatar changes arrive as
 * notifications registered in OnEnable. The handlers save them through PlayerConfig and refresh
 * the header. Start reads the player's points from a SQL Server table to lock the higher-stake
 * rows before InitViews wires the buttons. Most play paths set a GameType and room name on shared
 * singletons, require 200 chips, save player data and load the gameplay scene. Coroutines poll the
 * Photon connection for reconnects, user data, bonus state and purchase re-verification.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using AssemblyCSharp;
using static JsonData.JsonUtils;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Extends BaseScene and overrides its connection callbacks (ServerConnected, ServerDisconnected,
/// RoomJoinSuccess, LoginSuccessfully, RoomJoinFailure). Start attaches this scene to the game
/// controller.
/// </summary>
public class ChooseGameSceneScript : BaseScene
{
    // Make the script also accessible from other scripts
    public static ChooseGameSceneScript Instance;

    /// Notification String ///
    public const string UpdateUserData = "UpdateUserData";
    /// <summary>
    /// These strings are notification keys shared with AddObserver here and with whatever posts
    /// them. The string value, not the constant's name, is what matches, so changing a value
    /// silently disconnects its handler.
    /// </summary>
    public const string PrivateTableData = "PrivateTableData";
    public const string EnterCodeTableData = "EnterCodeTableData";
    public const string EnterCodeTableResponse = "EnterCodeTableResponse";
    public const string SendInboxRead = "SendInboxRead";
    public const string ReciveInboxResponse = "ReciveInboxResponse";
    public const string RefferalCodeShare = "RefferalCodeShare";
    public const string GetBonusTime = "GetBonusTime";
    public const string RedeemBonus = "RedeemBonus";
    /// <summary>
    /// SHOW_POPUP and HIDE_POPUP only toggle the LoginOverlay progress indicator through
    /// ShowProgress and HideProgress.
    /// </summary>
    public const string SHOW_POPUP = "ShowPopup";
    public const string HIDE_POPUP = "HidePopup";

    public const string AddBonusData = "AddBonusData";
    public const string BotNotAvailable = "BotNotAvailable";
    public const string OfferData = "OfferData";
    public const string ExitToSeen = "ExitToSeen";
    public const string BeforPurchageClick = "BeforPurchageClick";
    public const string UpdateImage = "UpdateImage";
    public const string UpdateImageProfilePic = "UpdateImageProfilePic";
    public const string VideoBonus = "VideoBonus";
    public const string LoadNext = "LoadNext";

    /// Button ///
    public Button FreeChipButton;
    public Button TeenPattiButton;
    public Button OpenTable;
    public Button NoLimitTable;
    public Button PrivateTableButton;
    public Button PlayVariationButton;

    // Game Mode Selection UI
    public GameObject FooterCanvas;

    public GameObject PopUpWindow;

    // Number of People in current game
    public Text Counter;

    // User Profile Data
    public Image UserImage;
    public Text UserName;
    public Text UserCoin;
    public Text UserHamer;
    public Text BonusTimerText;

    // Login Overlay
    public LoginOverlay LoginOverlays;
    /// <summary>
    /// Assigned in Start from GameController.Instance, which then receives this scene through
    /// AttachScene. Every other call in this class goes through GameController.Instance directly
    /// rather than this field.
    /// </summary>
    private IGameController GameControllerInstance;
    public Button SettingButton;
    public Button RateUsButton;
    public Button BuyCoin;
    public Button UltimateBtn;
    public Button Profile;
    public Button ProfileEdit;
    public Button Friend;
    public Button invite;
    public Button achivementBtn;
    public Button FacebookLoginButton;
    public Button FreeBounsButton;
    public Button InboxButton;
    public Button BonusButton;
    public Button VipBankButton;
    public GameObject highLimit;
    public GameObject highLimit1;
    public GameObject highLimit2;
    public Image ChipsIconImg;
    public ReconnectPopup ReConnectPopup;
    public ChoosePopScript ChoosePopScripts;
    public FriendPopUp FriendsPopUps;
    public FBController FBController;
    public bool onecheck = true;

    /// <summary>
    /// Captured in Awake from the button's current image, so whatever sprite the button carries in
    /// the scene acts as the guest look. SetUserProfileData switches between it and
    /// FbSignoutSprite.
    /// </summary>
    private Sprite FbSigninSprite;
    public Sprite FbSignoutSprite;
    /// <summary>
    /// True once the bonus redeem time has been reached. BonusCountdown, GetBonusData and BonusData
    /// write it, and RedeemBonusCoroutines keeps looping while it stays true.
    /// </summary>
    public bool isBonus = false;
    /// <summary>
    /// Stops the GetBonus polling loop once bonus times have been received. AddBonusCoin clears it
    /// and restarts GetBonus, so the next bonus time is fetched after a redeem.
    /// </summary>
    public bool isBonusGet = false;
    /// <summary>
    /// Set after the stored purchase has been sent once, which ends the ReVerifyAppPurchage loop.
    /// </summary>
    public bool isReverify = false;
    public bool isBeforPurchage = false;
    /// <summary>
    /// Set by BonusData when it has already shown the gift popup during a running countdown. While
    /// it is true, AddBonusCoin does not show the gift popup again.
    /// </summary>
    public bool isGift = false;

    public Image GetBonusImg;
    public ScrollRect Scroll;
    /// <summary>
    /// Keeps the handles of the running reconnect and countdown coroutines. A new run stops the old
    /// one instead of letting two copies write the same UI.
    /// </summary>
    private Coroutine ReconnectCoroutine;
    private Coroutine TimerCoroutine;
    public int valuein = 1;
    public int CoinLimt = 12;

    public NativeShare nativeShare;
    #region Variations
    public GameObject VariationPanel, TypeBackgroundPanel, MainPanel;

    public Button PlayHukum;
    public Button PlayMuflis;
    public Button PlayAK47;
    public Button PlatJokerButton;

    public GameObject NoLimitTablePanel;
    public Button Play1;
    public Button Play2;
    public Button Play3;
    public Button Play4;
    public Canvas Achivement;

    public GameObject HidePanel1, HidePanel2, HidePanel3, HidePanel4, HidePanel5, HidePanel6;
    public Image VariationArrow, NoLimitArrow;
    public Text iii;
    /// <summary>
    /// The scroll view's world position, recorded in Start. Closing a panel animates the scroll
    /// back to this point, while opening one moves it 250 units up from wherever it currently is.
    /// </summary>
    Vector3 ScrollPosition;
    /// <summary>
    /// Start sets it to false; panel toggles, the TeenPatti and Open listeners and ScoreUpdate set
    /// it to true. Play1 to Play4 only start a game when it is already true, so they do nothing
    /// until one of those has run.
    /// </summary>
    bool IsEnable;
    #endregion

    /// <summary>
    /// Each database method opens its own short-lived connection from this string and disposes it
    /// through a using declaration.
    /// </summary>
    string _conString = DatabaseSettings.ConnectionString;

    public GameObject Reward_PopUP;


    #region UnityMethods
    /// <summary>
    /// Clears every Clienttable row for the current user, then rewrites MaxChaal and MaxPot on the
    /// boot option whose BootAmount is 100. Start calls it first, so the stake rows that the Play
    /// buttons insert during a visit do not survive into the next lobby load.
    /// </summary>
    public void ResetTableRows()
    {
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        string CurrentUserID = PlayerData.UserID;
        using SqlConnection con = new SqlConnection(_conString);

        // The first connection is closed explicitly before the second one opens, so the two
        // statements never share a connection.
        con.Open();
        string QryDelete = "delete from Clienttable where UserId=@UserId";
        SqlCommand cmd1 = new SqlCommand(QryDelete, con);
        // A null UserID is sent as an empty string. AddWithValue with a null value would leave the
        // parameter unsupplied and make the command fail.
        cmd1.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
        cmd1.ExecuteNonQuery();
        print("sucessfully table 888888888888888888888888888888888888");
        con.Close();



        using SqlConnection con1 = new SqlConnection(_conString);
        // The fixed limits are passed as strings and overwrite whatever the BootAmount 100 row
        // held each time the lobby starts.
        string MaxChaal = "12800";
        string MaxPot = "150000";
        string BootAmount = "100";

        con1.Open();
        string QryUpdate = "update tbl_TableGameBootOption set MaxChaal=@MaxChaal , MaxPot=@MaxPot where BootAmount=@BootAmount";
        SqlCommand cmd = new SqlCommand(QryUpdate, con1);
        cmd.Parameters.AddWithValue("@MaxChaal", MaxChaal);
        cmd.Parameters.AddWithValue("@MaxPot", MaxPot);
        cmd.Parameters.AddWithValue("@BootAmount", BootAmount);
        cmd.ExecuteNonQuery();
        print("<color=blue> sucessfully tbl_TableGameBootOption<color>");
        con1.Close();


    }
    /// <summary>
    /// Also sets Instance, so the most recently enabled lobby object is the one other scripts
    /// reach. Every registration below has an identical removal in OnDisable, and the two lists
    /// must stay in step.
    /// </summary>
    private void OnEnable()
    {
        Instance = this;
        // Register Notification observers
        this.AddObserver(UpdateUserprofileData, UpdateUserData);
        this.AddObserver(PrivateTableDataResponse, PrivateTableData);
        this.AddObserver(EnterCodeData, EnterCodeTableData);
        this.AddObserver(EnterCodeDataResponse, EnterCodeTableResponse);
        this.AddObserver(SendInboxReadStatusData, SendInboxRead);
        this.AddObserver(ReciveInboxResponseData, ReciveInboxResponse);
        this.AddObserver(ShareRefferalCode, RefferalCodeShare);
        this.AddObserver(GetBonusData, GetBonusTime);
        this.AddObserver(GetBonusRedeemData, RedeemBonus);
        this.AddObserver(HideProgress, HIDE_POPUP);
        this.AddObserver(ShowProgress, SHOW_POPUP);
        // The only key written as an inline literal rather than a constant, so it must be changed
        // in both OnEnable and OnDisable.
        this.AddObserver(ScoreUpdate, "PhotonManager:ScoreReceived");
        this.AddObserver(AddBonusCoin, AddBonusData);
        this.AddObserver(ShowBotNotAvailablePopup, BotNotAvailable);
        this.AddObserver(ShowGiftPopup, OfferData);
        this.AddObserver(ShowMessagePopupIap, ExitToSeen);
        this.AddObserver(SendBeforPurchageData, BeforPurchageClick);
        this.AddObserver(UpdateAvtarImage, UpdateImage);
        this.AddObserver(UpdateUserProfileImage, UpdateImageProfilePic);
        this.AddObserver(GetVideoBonus, VideoBonus);
        this.AddObserver(LoadNextAfterSelect, LoadNext);




    }

    /// <summary>
    /// Disabling the object, including through hideBuyPopup, detaches every handler. Notifications
    /// posted while it is inactive are not handled here.
    /// </summary>
    void OnDisable()
    {
        this.RemoveObserver(UpdateUserprofileData, UpdateUserData);
        this.RemoveObserver(PrivateTableDataResponse, PrivateTableData);
        this.RemoveObserver(EnterCodeData, EnterCodeTableData);
        this.RemoveObserver(EnterCodeDataResponse, EnterCodeTableResponse);
        this.RemoveObserver(SendInboxReadStatusData, SendInboxRead);
        this.RemoveObserver(ReciveInboxResponseData, ReciveInboxResponse);
        this.RemoveObserver(ShareRefferalCode, RefferalCodeShare);
        this.RemoveObserver(GetBonusData, GetBonusTime);
        this.RemoveObserver(GetBonusRedeemData, RedeemBonus);
        this.RemoveObserver(HideProgress, HIDE_POPUP);
        this.RemoveObserver(ShowProgress, SHOW_POPUP);
        this.RemoveObserver(ScoreUpdate, "PhotonManager:ScoreReceived");
        this.RemoveObserver(AddBonusCoin, AddBonusData);
        this.RemoveObserver(ShowBotNotAvailablePopup, BotNotAvailable);
        this.RemoveObserver(ShowGiftPopup, OfferData);
        this.RemoveObserver(ShowMessagePopupIap, ExitToSeen);
        this.RemoveObserver(SendBeforPurchageData, BeforPurchageClick);
        this.RemoveObserver(UpdateAvtarImage, UpdateImage);
        this.RemoveObserver(UpdateUserProfileImage, UpdateImageProfilePic);
        this.RemoveObserver(GetVideoBonus, VideoBonus);
        this.RemoveObserver(LoadNextAfterSelect, LoadNext);


    }
    /// <summary>
    /// Runs before Start, so Instance and the controller exist even before the database checks in
    /// Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
        FBController = new FBController();
        FBController.init();
        // Must run before SetUserProfileData swaps the sprite, otherwise the guest sprite would be
        // lost.
        FbSigninSprite = FacebookLoginButton.GetComponent<Image>().sprite;
    }
    /// <summary>
    /// A value of 1 means the stake row is locked. Start sets these before calling InitViews, which
    /// only attaches the Play2, Play3 and Play4 listeners while the matching flag is still 0.
    /// Nothing resets them, so a row unlocks only on the next scene load.
    /// </summary>
    private int table50000Locked = 0;
    private int table500000Locked = 0;
    private int table2500000Locked = 0;
    /// <summary>
    /// The order matters. Stale stake rows are cleared, the lock flags are computed, and only then
    /// does InitViews attach the listeners that depend on them. After that come the profile
    /// display, the connection watch and the bonus and purchase checks.
    /// </summary>
    void Start()
    {
        // Runs on the main thread before the first frame, so a slow or unreachable database delays
        // the whole lobby.
        ResetTableRows();
        Tour_game_handler.instance.GameType_name = "Casual";
        Tour_game_handler.instance.Game_amount = 0;
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        string CurrentUserID = PlayerData.UserID;

        using SqlConnection con = new SqlConnection(_conString);
        // If no profile row matches, point stays "0" and all three high-stake rows lock. If
        // several rows match, the last one read wins. A NULL Points value turns into an empty
        // string, which Convert.ToDecimal cannot parse.
        con.Open();
        string point = "0";
        SqlCommand cmd = new SqlCommand("SELECT * from UserProfileTbl where UserId=@UserId", con);
        cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
        SqlDataReader mySqlDataReader = cmd.ExecuteReader();
        // Points is read as text and converted separately for each threshold below.
        while (mySqlDataReader.Read())
        {
            point = mySqlDataReader["Points"].ToString();
            Debug.Log("point----" + point);
        }
        con.Close();
        // The thresholds are independent, not exclusive. With 120000 points the 50000 row stays
        // open, while the 500000 and 2500000 rows lock and their highLimit overlays show.
        if (Convert.ToDecimal(point) < 50000)
        {
            Debug.Log("lock----" + point);
            table50000Locked = 1;
            highLimit.SetActive(true);
        }
        if (Convert.ToDecimal(point) < 500000)
        {
            Debug.Log("lock----" + point);
            table500000Locked = 1;
            highLimit1.SetActive(true);

        }
        if (Convert.ToDecimal(point) < 2500000)
        {
            Debug.Log("lock----" + point);
            table2500000Locked= 1;
            highLimit2.SetActive(true);
        }



        onecheck = true;
        Instance = this;
        FBController = new FBController();
        FBController.init();
        // Keeps the device screen awake. The setting is global, so it stays in effect after
        // leaving this scene.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        IsEnable = false;
        GameControllerInstance = GameController.Instance;
        // Registers this scene with the game controller, which the BaseScene overrides below rely
        // on.
        GameControllerInstance.AttachScene(this);
        // The scroll is nudged just off its left edge before its position is recorded as the
        // resting point for panel animations.
        Scroll.horizontalNormalizedPosition = 0.01f;
        ScrollPosition = Scroll.transform.position;
        InitViews();
        SetUserProfileData();
        VLog.clearLogFile();
        CheckForConnection();
        CommonUserDataPojo CommonData = PlayerConfig.GetCommonData();
        SignUpBenefit[] SignUpBenefits = CommonData.signupbenefit;
        // Bonus polling and purchase re-verification are skipped when the server reports a newer
        // app version than the running build.
        if (SignUpBenefits != null)
        {
            // Application.version must parse as a plain decimal number under the current culture,
            // for example "1.25". A value such as "1.2.3" throws here.
            float currentVersion = (float)Math.Round(double.Parse(UnityEngine.Application.version), 2);
            // An empty server version becomes 0, and the condition below then sends control to the
            // else branch. For example, build 1.25 against server 1.30 skips the bonus, while
            // build 1.30 against 1.25 runs it.
            float currentVersionServer = string.IsNullOrEmpty(SignUpBenefits[0].CurrentVersion) ? 0 : float.Parse(double.Parse(SignUpBenefits[0].CurrentVersion).ToString("0.00"));

            if (!string.IsNullOrEmpty(SignUpBenefits[0].CurrentVersion) && currentVersion < currentVersionServer)
            {
            }
            else
            {
                // Only starts when Photon is already connected and ready. Otherwise
                // ServerConnected and LoginSuccessfully start GetBonus once the connection
                // arrives.
                if (PhotonNetwork.connectedAndReady)
                {
                    StartCoroutine(GetBonus());
                    IAPDataPojo IAPDataPojos = PlayerConfig.GetIAPData();
                    if (IAPDataPojos != null && !string.IsNullOrEmpty(IAPDataPojos.PlanId))
                    {
                        StartCoroutine(ReVerifyAppPurchage());
                    }
                }
            }
        }

        // The bot-unavailable flag is a one-shot. It is shown once and reset to 0, so the popup
        // appears only on the first lobby load after it was set.
        if (PlayerConfig.GetBotAvailabilioty() == 1)
        {
            ChoosePopScripts.ShowBotNotAvailablePopup();
            PlayerConfig.SaveBotAvailabilioty(0);
        }
        // A video ad is requested on every lobby Start.
        galnoren_ad_handler.instance.ShowVideoAd();


    }

    /// <summary>
    /// Only resuming (IsPause false) does anything. It refreshes bonus data and score when
    /// connected and always restarts the reconnect watch.
    /// </summary>
    void OnApplicationPause(bool IsPause)
    {
        if (!IsPause)
        {
            if (PhotonNetwork.connectedAndReady)
            {
                StartCoroutine(GetBonus());
                GameController.Instance.GetScore();
            }
            CheckForConnection();
        }
    }
    private float startTimeForChipAnim;
    private float startTimeForHammerAnim;

    /// <summary>
    /// The chip icon pulses whenever more than 3 seconds of game time have passed since the last
    /// pulse. Time.time counts from application start, so the first pulse fires on the first
    /// FixedUpdate after loading. The hammer timer is reset every 2 seconds but starts nothing.
    /// </summary>
    void FixedUpdate()
    {
        float AnimTimeDelayForChip = Time.time - startTimeForChipAnim;
        float AnimTimeDelayForHammer = Time.time - startTimeForHammerAnim;

        if (AnimTimeDelayForChip > 3)
        {
            startTimeForChipAnim = Time.time;
            StartCoroutine(GameUtils.rotateAndScaleImageEffect(ChipsIconImg.gameObject));
        }
        if (AnimTimeDelayForHammer > 2)
        {
            startTimeForHammerAnim = Time.time;
        }
    }
    #endregion
    #region ButtonsCallbacks

    /// <summary>
    /// Hides HidePanel1 to HidePanel4 only; HidePanel5 and HidePanel6 are not touched by any panel
    /// toggle here.
    /// </summary>
    void HideGamePalyPanel()
    {
        HidePanel1.SetActive(false);
        HidePanel2.SetActive(false);
        HidePanel3.SetActive(false);
        HidePanel4.SetActive(false);
    }

    /// <summary>
    /// Does nothing unless the variation panel is open. It closes the panel, restores the scroll,
    /// sets JOKER_TABLE and the room name, and loads the game only when the saved score is at least
    /// 200.
    /// </summary>
    public void Joker_Cliked()
    {
        LoginOverlays.ShowProgress();
        SoundManager.instance.StartAudioClickSound();
        // When the panel is closed, the progress overlay shown above stays visible, because
        // nothing in this method hides it.
        if (VariationPanel.activeSelf == true)
        {
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.JOKER_TABLE);
            Tour_game_handler.instance.GameRoomName = "Play Joker";
            decimal ScoreDigitLimit = 3000;
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
            }
            else if (PlayerScore.ToString().Length > ScoreDigitLimit)
            {
                ChoosePopScripts.ShowBankPopup();
            }
            else
            {
                // Difference is reset to "0" and saved before the scene load, so the gameplay
                // scene starts from a clean value.
                PlayerData.Difference = "0";
                print("**************************9");
                PlayerConfig.SavePlayerData(PlayerData);
                LoadNextScene();
            }

        }
    }

    //PLAY VARIATION
    public void Play_Variation_cliked()
    {
        // Toggles the variation panel. The same body is attached to PlayVariationButton in
        // InitViews, so a change here must be mirrored there.
        SoundManager.instance.StartAudioClickSound();
        print("gdsfgdsfgfs000000000----------");
        IsEnable = true;
        if (VariationPanel.activeSelf == true)
        {
            print("gdsfgdsfgfs000000000----------");
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
        }
        else if (IsEnable == true)
        {
            print("gdsfgdsfgfs000000000----------");
            // Moving MainPanel to last sibling draws it above the other lobby canvases while a
            // panel is open. Closing puts it back at sibling index 3.
            MainPanel.transform.SetAsLastSibling();
            VariationArrow.transform.position = new Vector3(PlayVariationButton.transform.position.x, VariationArrow.transform.position.y, VariationArrow.transform.position.z);
            TypeBackgroundPanel.SetActive(true);
            HidePanel1.SetActive(true);
            HidePanel2.SetActive(true);
            HidePanel3.SetActive(true);
            // Starts the scroll animation from its current position plus 250 upward.
            // MoveOverSeconds runs it for half a second.
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, new Vector3(Scroll.transform.position.x, Scroll.transform.position.y + 250, Scroll.transform.position.z), 1f));

            NoLimitTablePanel.SetActive(false);
            VariationPanel.SetActive(true);
        }
    }

    // Muflis Variation
    public void Play_Muflis_cliked()
    {
        // The Muflis entry point. It matches MuflisButtonClicked except for an extra bank-popup
        // branch and loads the game synchronously through LoadNextScene.
        LoginOverlays.ShowProgress();
        SoundManager.instance.StartAudioClickSound();
        print("gdsfgdsfgfs000000000        PlayMuflis----------");
        if (VariationPanel.activeSelf == true)
        {
            print("gdsfgdsfgfs000000000        PlayMuflis and ar      ----------");
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            decimal ScoreDigitLimit = 3000;
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.MUFLIS_TABLE);
            Tour_game_handler.instance.GameRoomName = "Muflis";
            Debug.Log("//////////////" + GameType.MUFLIS_TABLE);
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                return;
            }
            else if (PlayerScore.ToString().Length > ScoreDigitLimit)
            {
                ChoosePopScripts.ShowBankPopup();
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************9");
                PlayerConfig.SavePlayerData(PlayerData);
                LoadNextScene();
            }
        }
    }

    /// <summary>
    /// Unlike Joker and Muflis, this loads through DelayedLoadNextScene. The success path therefore
    /// waits half a second there plus half a second in LoadGamePlayScene before the scene changes.
    /// </summary>
    public void AK47_Cliked()
    {
        LoginOverlays.ShowProgress();
        SoundManager.instance.StartAudioClickSound();
        if (VariationPanel.activeSelf == true)
        {
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.AK47_TABLE);
            Debug.Log("//////////////" + GameType.AK47_TABLE);
            Tour_game_handler.instance.GameRoomName = "Ak47";
            decimal ScoreDigitLimit = 3000;
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                return;
            }
            else if (PlayerScore.ToString().Length > ScoreDigitLimit)
            {
                ChoosePopScripts.ShowBankPopup();
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************10");
                PlayerConfig.SavePlayerData(PlayerData);
            }
            // Reached after the bank popup branch as well as the success branch; only the
            // low-score case returns early.
            StartCoroutine(DelayedLoadNextScene());
        }
    }

    /// <summary>
    /// Hukum variation. It follows the AK47 flow with the HUKUM game type and the "Assume" room
    /// name.
    /// </summary>
    public void Hukum_Cliked()
    {
        LoginOverlays.ShowProgress();
        SoundManager.instance.StartAudioClickSound();
        if (VariationPanel.activeSelf == true)
        {
            print("SSSSSSSSSSSSS");
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.HUKUM);
            Tour_game_handler.instance.GameRoomName = "Assume";
            decimal ScoreDigitLimit = 3000;
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                return;
            }
            else if (PlayerScore.ToString().Length > ScoreDigitLimit)
            {
                ChoosePopScripts.ShowBankPopup();
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************11");
                PlayerConfig.SavePlayerData(PlayerData);
            }
            StartCoroutine(DelayedLoadNextScene());
        }
    }

    /// <summary>
    /// Toggles the no-limit stake panel. It differs from the variation toggle by showing HidePanel4
    /// instead of HidePanel3 and aligning NoLimitArrow under the NoLimitTable button.
    /// </summary>
    public void NoLimit_cliked()
    {
        SoundManager.instance.StartAudioClickSound();
        print("gdsfgdsfgfs000000000----------");
        IsEnable = true;
        if (NoLimitTablePanel.activeSelf == true)
        {
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
        }
        else if (IsEnable == true)
        {
            print("gdsfgdsfgfs000000000----------122");
            MainPanel.transform.SetAsLastSibling();
            NoLimitArrow.transform.position = new Vector3(NoLimitTable.transform.position.x, NoLimitArrow.transform.position.y, NoLimitArrow.transform.position.z);
            TypeBackgroundPanel.SetActive(true);
            HidePanel1.SetActive(true);
            HidePanel2.SetActive(true);
            // NoLimitTablePanel and VariationPanel are kept mutually exclusive; opening one
            // deactivates the other.
            HidePanel4.SetActive(true);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, new Vector3(Scroll.transform.position.x, Scroll.transform.position.y + 250, Scroll.transform.position.z), 1f));
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(true);
        }
    }
    /// <summary>
    /// Inserts a Clienttable stake row before any check, so a row is written even when the score
    /// check then fails. Rows accumulate until ResetTableRows runs on the next Start.
    /// </summary>
    public void Play1_Cliked()
    {
        MainPanel.transform.SetSiblingIndex(3);
        Hide();
        SoundManager.instance.StartAudioClickSound();


        // Player data is read once and reused for the insert and for the score check below.
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        String CurrentUserID = PlayerData.UserID;
        using SqlConnection con = new SqlConnection(_conString);
        string Amountvalue = "5000";
        con.Open();
        // The Play methods insert stakes of 5000, 50000, 500000 and 2500000. The last three match
        // the point thresholds that lock rows in Start.
        string Qry = "insert into Clienttable(UserId,amounts1)values(@UserId,@Amount)";
        SqlCommand cmd = new SqlCommand(Qry, con);
        cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
        cmd.Parameters.AddWithValue("@Amount", Amountvalue);
        cmd.ExecuteNonQuery();
        print("sucessfully inserted");
        con.Close();


        // If the variation panel happens to be open, the click only closes it and no game starts.
        if (VariationPanel.activeSelf == true)
        {
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
        }
        else if (IsEnable == true)
        {

            // All four no-limit stakes use OPEN_TABLE with the room name "No_Limit". The stake
            // itself is carried only by the Clienttable row inserted above.
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.OPEN_TABLE);
            Tour_game_handler.instance.GameRoomName = "No_Limit";
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************7");
                PlayerConfig.SavePlayerData(PlayerData);
                LoginOverlays.ShowProgress();
                LoadNextScene();
            }

        }
    }
    /// <summary>
    /// Inserts a 50000 stake row. Unlike the Play2 listener in InitViews, this method does not
    /// consult table50000Locked.
    /// </summary>
    public void play2_Cliked()
    {
        MainPanel.transform.SetSiblingIndex(3);
        Hide();
        SoundManager.instance.StartAudioClickSound();
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        String CurrentUserID = PlayerData.UserID;
        using SqlConnection con = new SqlConnection(_conString);
        String Amountvalue = "50000";
        con.Open();
        string Qry = "insert into Clienttable(UserId,amounts1)values(@UserId,@Amount)";
        SqlCommand cmd = new SqlCommand(Qry, con);
        cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
        cmd.Parameters.AddWithValue("@Amount", Amountvalue);
        cmd.ExecuteNonQuery();
        print("sucessfully inserted");
        con.Close();




        if (VariationPanel.activeSelf == true)
        {
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
        }
        else if (IsEnable == true)
        {
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.OPEN_TABLE);
            Tour_game_handler.instance.GameRoomName = "No_Limit";
            Debug.Log("cOI..." + CoinLimt);
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************7");
                PlayerConfig.SavePlayerData(PlayerData);
                LoginOverlays.ShowProgress();
                LoadNextScene();
            }

        }
    }
    /// <summary>
    /// Inserts a 500000 stake row. Unlike the Play3 listener in InitViews, this method does not
    /// read table500000Locked.
    /// </summary>
    public void Play3_Cliked()
    {
        MainPanel.transform.SetSiblingIndex(3);
        Hide();
        SoundManager.instance.StartAudioClickSound();
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        String CurrentUserID = PlayerData.UserID;
        using SqlConnection con = new SqlConnection(_conString);
        String Amountvalue = "500000";
        con.Open();
        string Qry = "insert into Clienttable(UserId,amounts1)values(@UserId,@Amount)";
        SqlCommand cmd = new SqlCommand(Qry, con);
        cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
        cmd.Parameters.AddWithValue("@Amount", Amountvalue);
        cmd.ExecuteNonQuery();
        print("sucessfully inserted");
        con.Close();
        if (VariationPanel.activeSelf == true)
        {
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
        }
        else if (IsEnable == true)
        {
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.OPEN_TABLE);
            Tour_game_handler.instance.GameRoomName = "No_Limit";
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************7");
                PlayerConfig.SavePlayerData(PlayerData);
                LoginOverlays.ShowProgress();
                LoadNextScene();
            }

        }
    }
    #endregion
    #region Game Mode Select Buttons
    /// <summary>
    /// Add Listener for the button.
    /// </summary>
    void InitViews()
    {
        // Because IsEnable is set to true just before the else-if, a click with the variation
        // panel closed always reaches the score check for NORMAL_TABLE.
        TeenPattiButton.onClick.AddListener(() =>
        {
            LoginOverlays.ShowProgress();
            SoundManager.instance.StartAudioClickSound();
            print("aaaaaaa");
            IsEnable = true;
            if (VariationPanel.activeSelf == true)
            {
                MainPanel.transform.SetSiblingIndex(3);
                VariationPanel.SetActive(false);

                HideGamePalyPanel();
                TypeBackgroundPanel.SetActive(false);
                StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            }
            else if (IsEnable == true)
            {
                // The score comes from saved PlayerConfig data, not from the header text, so it
                // reflects the last SavePlayerData call.
                PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
                decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
                Debug.Log("yyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyy" + PlayerScore + "lllllllllllllll" + CoinLimt);
                GameController.Instance.SetGameType(GameType.NORMAL_TABLE);
                Tour_game_handler.instance.GameRoomName = "Normal";
                if (PlayerScore < 200)
                {
                    ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                }
                else
                {
                    PlayerData.Difference = "0";
                    print("**************************6");
                    PlayerConfig.SavePlayerData(PlayerData);
                    LoadNextScene();
                }

            }

        });

        // Same flow as TeenPatti but with OPEN_TABLE and the room name "Open".
        OpenTable.onClick.AddListener(() =>
        {
            LoginOverlays.ShowProgress();
            SoundManager.instance.StartAudioClickSound();
            IsEnable = true;
            if (VariationPanel.activeSelf == true)
            {
                MainPanel.transform.SetSiblingIndex(3);
                VariationPanel.SetActive(false);
                HideGamePalyPanel();
                TypeBackgroundPanel.SetActive(false);
                StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            }
            else if (IsEnable == true)
            {
                PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
                decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
                Debug.Log("helllo this is my score" + PlayerScore);
                // The game type is set before the score check, so it stays changed even when the
                // player lacks chips and no game starts.
                GameController.Instance.SetGameType(GameType.OPEN_TABLE);
                Tour_game_handler.instance.GameRoomName = "Open";
                if (PlayerScore < 200)
                {
                    ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                }
                else
                {
                    PlayerData.Difference = "0";
                    print("**************************7");
                    PlayerConfig.SavePlayerData(PlayerData);
                    LoadNextScene();
                }

            }
        });

        #region  Lobby Buttons

        // Buttons like Friend and invite share ShowFriends, so both open the same popup and
        // request buy plans.
        SettingButton.onClick.AddListener(ShowSettingPopups);
        RateUsButton.onClick.AddListener(RateUs);
        BuyCoin.onClick.AddListener(ShowBuyCoin);
        UltimateBtn.onClick.AddListener(ShowUltimateClube);
        Profile.onClick.AddListener(ShowProfileClu);
        ProfileEdit.onClick.AddListener(ShowProfileEditClu);
        Friend.onClick.AddListener(ShowFriends);
        invite.onClick.AddListener(ShowFriends);
        // The achievement canvas is switched on directly with no click sound or server request.
        achivementBtn.onClick.AddListener(delegate { Achivement.gameObject.SetActive(true); });

        FreeBounsButton.onClick.AddListener(ShowInvitePopup);
        InboxButton.onClick.AddListener(ShowInboxPopup);
        // Opens the VIP popup and requests the platform's purchase plans. Outside Android and iOS
        // the OS type stays an empty string.
        VipBankButton.onClick.AddListener(delegate
        {
            ChoosePopScripts.ShowVipPopup();
            string VersionName = UnityEngine.Application.version;
            string OsType = string.Empty;
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                OsType = "Android";
            }
            else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
            {
                OsType = "iOs";
            }
            // The same plan request follows most popup openings in this class.
            GameController.Instance.GetBuyPlane(OsType, VersionName);
        });
        PlatJokerButton.onClick.AddListener(JokerButtonClicked);

        // Duplicate of Play_Variation_cliked bound as a listener; both must change together.
        PlayVariationButton.onClick.AddListener(() =>
        {
            SoundManager.instance.StartAudioClickSound();
            print("gdsfgdsfgfs000000000----------");
            IsEnable = true;
            if (VariationPanel.activeSelf == true)
            {
                print("gdsfgdsfgfs000000000----------");
                MainPanel.transform.SetSiblingIndex(3);
                VariationPanel.SetActive(false);
                HideGamePalyPanel();
                TypeBackgroundPanel.SetActive(false);
                StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            }
            else if (IsEnable == true)
            {
                print("gdsfgdsfgfs000000000----------");
                MainPanel.transform.SetAsLastSibling();
                VariationArrow.transform.position = new Vector3(PlayVariationButton.transform.position.x, VariationArrow.transform.position.y, VariationArrow.transform.position.z);
                TypeBackgroundPanel.SetActive(true);
                HidePanel1.SetActive(true);
                HidePanel2.SetActive(true);
                HidePanel3.SetActive(true);
                StartCoroutine(MoveOverSeconds(Scroll.gameObject, new Vector3(Scroll.transform.position.x, Scroll.transform.position.y + 250, Scroll.transform.position.z), 1f));
                NoLimitTablePanel.SetActive(false);
                VariationPanel.SetActive(true);
            }
        });

        PlayMuflis.onClick.AddListener(MuflisButtonClicked);
        PlayAK47.onClick.AddListener(AK47ButtonClicked);
        PlayHukum.onClick.AddListener(HukumButtonClicked);

        // Duplicate of NoLimit_cliked bound as a listener.
        NoLimitTable.onClick.AddListener(() =>
        {
            SoundManager.instance.StartAudioClickSound();
            print("gdsfgdsfgfs000000000----------");
            IsEnable = true;
            if (NoLimitTablePanel.activeSelf == true)
            {
                MainPanel.transform.SetSiblingIndex(3);
                VariationPanel.SetActive(false);
                NoLimitTablePanel.SetActive(false);
                HideGamePalyPanel();
                TypeBackgroundPanel.SetActive(false);
                StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            }
            else if (IsEnable == true)
            {
                print("gdsfgdsfgfs000000000----------122");
                MainPanel.transform.SetAsLastSibling();
                NoLimitArrow.transform.position = new Vector3(NoLimitTable.transform.position.x, NoLimitArrow.transform.position.y, NoLimitArrow.transform.position.z);
                TypeBackgroundPanel.SetActive(true);
                HidePanel1.SetActive(true);
                HidePanel2.SetActive(true);
                HidePanel4.SetActive(true);
                StartCoroutine(MoveOverSeconds(Scroll.gameObject, new Vector3(Scroll.transform.position.x, Scroll.transform.position.y + 250, Scroll.transform.position.z), 1f));
                VariationPanel.SetActive(false);
                NoLimitTablePanel.SetActive(true);
            }
        });

        // Play1 is always wired because the 5000 stake has no point threshold.
        Play1.onClick.AddListener(() =>
        {
            MainPanel.transform.SetSiblingIndex(3);
            Hide();
            SoundManager.instance.StartAudioClickSound();


            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            String CurrentUserID = PlayerData.UserID;
            using SqlConnection con = new SqlConnection(_conString);
            string Amountvalue = "5000";
            con.Open();
            string Qry = "insert into Clienttable(UserId,amounts1)values(@UserId,@Amount)";
            SqlCommand cmd = new SqlCommand(Qry, con);
            cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
            cmd.Parameters.AddWithValue("@Amount", Amountvalue);
            cmd.ExecuteNonQuery();
            print("sucessfully inserted");
            con.Close();


            if (VariationPanel.activeSelf == true)
            {
                VariationPanel.SetActive(false);
                NoLimitTablePanel.SetActive(false);
                HideGamePalyPanel();
                TypeBackgroundPanel.SetActive(false);
                StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            }
            else if (IsEnable == true)
            {

                decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
                GameController.Instance.SetGameType(GameType.OPEN_TABLE);
                Tour_game_handler.instance.GameRoomName = "No_Limit";
                if (PlayerScore < 200)
                {
                    ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                }
                else
                {
                    PlayerData.Difference = "0";
                    print("**************************7");
                    PlayerConfig.SavePlayerData(PlayerData);
                    LoginOverlays.ShowProgress();
                    LoadNextScene();
                }

            }
        });

        // Listeners are attached once here. A locked row's button stays inert for the whole visit,
        // while its highLimit overlay from Start shows the lock.
        if(table50000Locked==0)
        {
            Play2.onClick.AddListener(() =>
            {
                MainPanel.transform.SetSiblingIndex(3);
                Hide();
                SoundManager.instance.StartAudioClickSound();

                PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
                String CurrentUserID = PlayerData.UserID;
                using SqlConnection con = new SqlConnection(_conString);
                String Amountvalue = "50000";
                con.Open();
                string Qry = "insert into Clienttable(UserId,amounts1)values(@UserId,@Amount)";
                SqlCommand cmd = new SqlCommand(Qry, con);
                cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
                cmd.Parameters.AddWithValue("@Amount", Amountvalue);
                cmd.ExecuteNonQuery();
                print("sucessfully inserted");
                con.Close();
                if (VariationPanel.activeSelf == true)
                {
                    VariationPanel.SetActive(false);
                    NoLimitTablePanel.SetActive(false);
                    HideGamePalyPanel();
                    TypeBackgroundPanel.SetActive(false);
                    StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
                }
                else if (IsEnable == true)
                {
                    decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
                    GameController.Instance.SetGameType(GameType.OPEN_TABLE);
                    Tour_game_handler.instance.GameRoomName = "No_Limit";
                    Debug.Log("cOI..." + CoinLimt);
                    if (PlayerScore < 200)
                    {
                        ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                    }
                    else
                    {
                        PlayerData.Difference = "0";
                        print("**************************7");
                        PlayerConfig.SavePlayerData(PlayerData);
                        LoginOverlays.ShowProgress();
                        LoadNextScene();
                    }

                }
            });
        }
        // Wired only when the player had at least 500000 points at Start.
        if(table500000Locked==0)
        {
            Play3.onClick.AddListener(() =>
            {
                MainPanel.transform.SetSiblingIndex(3);
                Hide();
                SoundManager.instance.StartAudioClickSound();


                PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
                String CurrentUserID = PlayerData.UserID;
                using SqlConnection con = new SqlConnection(_conString);
                String Amountvalue = "500000";
                con.Open();
                string Qry = "insert into Clienttable(UserId,amounts1)values(@UserId,@Amount)";
                SqlCommand cmd = new SqlCommand(Qry, con);
                cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
                cmd.Parameters.AddWithValue("@Amount", Amountvalue);
                cmd.ExecuteNonQuery();
                print("sucessfully inserted");
                con.Close();
                if (VariationPanel.activeSelf == true)
                {
                    VariationPanel.SetActive(false);
                    NoLimitTablePanel.SetActive(false);
                    HideGamePalyPanel();
                    TypeBackgroundPanel.SetActive(false);
                    StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
                }
                else if (IsEnable == true)
                {
                    decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
                    GameController.Instance.SetGameType(GameType.OPEN_TABLE);
                    Tour_game_handler.instance.GameRoomName = "No_Limit";
                    if (PlayerScore < 200)
                    {
                        ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                    }
                    else
                    {
                        PlayerData.Difference = "0";
                        print("**************************7");
                        PlayerConfig.SavePlayerData(PlayerData);
                        LoginOverlays.ShowProgress();
                        LoadNextScene();
                    }

                }
            });
        }
        // Wired only when the player had at least 2500000 points at Start.
        if(table2500000Locked==0)
        {
            Play4.onClick.AddListener(() =>
            {
                MainPanel.transform.SetSiblingIndex(3);
                Hide();
                SoundManager.instance.StartAudioClickSound();

                PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
                String CurrentUserID = PlayerData.UserID;
                using SqlConnection con = new SqlConnection(_conString);
                String Amountvalue = "2500000";
                con.Open();
                string Qry = "insert into Clienttable(UserId,amounts1)values(@UserId,@Amount)";
                SqlCommand cmd = new SqlCommand(Qry, con);
                cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
                cmd.Parameters.AddWithValue("@Amount", Amountvalue);
                cmd.ExecuteNonQuery();
                print("sucessfully inserted");
                con.Close();
                if (VariationPanel.activeSelf == true)
                {
                    VariationPanel.SetActive(false);
                    NoLimitTablePanel.SetActive(false);
                    HideGamePalyPanel();
                    TypeBackgroundPanel.SetActive(false);
                    StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
                }
                else if (IsEnable == true)
                {
                    decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
                    GameController.Instance.SetGameType(GameType.OPEN_TABLE);
                    Tour_game_handler.instance.GameRoomName = "No_Limit";
                    if (PlayerScore < 200)
                    {
                        ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                    }
                    else
                    {
                        PlayerData.Difference = "0";
                        print("**************************7");
                        PlayerConfig.SavePlayerData(PlayerData);
                        LoginOverlays.ShowProgress();
                        LoadNextScene();
                    }

                }
            });
        }


        // The one button doubles as login and sign-out. Guests go to FacebookLogin, which has an
        // empty body here, and signed-in players are signed out to the login scene.
        FacebookLoginButton.onClick.AddListener(delegate
        {
            SoundManager.instance.StartAudioClickSound();
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            // IsGuest is a string compared case-insensitively with "true". A null value throws at
            // ToLower.
            if (PlayerData.IsGuest.ToLower().Equals("true"))
            {
                FacebookLogin();
            }
            else
            {
                Signout();
            }
        });
        #endregion
    }

    /// <summary>
    /// On Android the system back button arrives as KeyCode.Escape and opens the quit prompt.
    /// </summary>
    private void Update()
    {

        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            ChoosePopScripts.ShowQuit();
        }
    }

    /// <summary>
    /// Closes the no-limit panel pieces before a stake is played. VariationPanel is left as it was,
    /// and the following check reads it.
    /// </summary>
    void Hide()
    {
        NoLimitTablePanel.SetActive(false);
        TypeBackgroundPanel.SetActive(false);
        HidePanel1.SetActive(false);
        HidePanel2.SetActive(false);
        HidePanel4.SetActive(false);
    }

    /// <summary>
    /// Used for TOURNAMENT entry, with bootAmount as the required chip count. It checks chips
    /// first, then the digit count of the score against TableCoin.
    /// </summary>
    public void ValidateSelatedVariation(int bootAmount)
    {
        print(bootAmount);
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        // The score is parsed from the gold text on testjson.instance rather than from saved data,
        // so that text must hold a plain number.
        decimal PlayerScore = Convert.ToDecimal(testjson.instance.goldinside.text);
        print(PlayerScore + "score");

        // TableCoin works as a maximum digit count. A score of 125000 has 6 digits, so a TableCoin
        // of 5 shows the bank popup while 7 lets the game load.
        decimal PlayerTableCoin = Convert.ToDecimal(PlayerData.TableCoin);

        GameController.Instance.SetGameType(GameType.TOURNAMENT);
        Debug.Log("SSSSSSSSS" + testjson.instance.goldinside.text);
        print(bootAmount);
        // With bootAmount 1000 and gold text "800", the not-enough-chips message shows and nothing
        // is saved.
        if (PlayerScore < bootAmount)
        {
            print("&&&&&&&&&&&&&&");
            ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
        }
        else if (PlayerScore.ToString().Length > PlayerTableCoin)
        {
            ChoosePopScripts.ShowBankPopup();
        }
        else
        {
            PlayerData.Difference = "0";
            PlayerConfig.SavePlayerData(PlayerData);
            LoadNextScene();
        }
    }

    public void Search()
    {
    }

    /// <summary>
    /// Waits half a second, then loads the "TeenPattiGamePlay" scene. The loop body runs once
    /// because it ends with yield break. The scene name must exist in the build settings.
    /// </summary>
    public IEnumerator LoadGamePlayScene()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            SceneManager.LoadScene("TeenPattiGamePlay");

            yield break;
        }
    }
    /// <summary>
    /// Adds half a second before LoadNextScene, which waits another half second, so callers see
    /// about one second in total.
    /// </summary>
    public IEnumerator DelayedLoadNextScene()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            LoadNextScene();
            yield break;
        }
    }
    /// <summary>
    /// Lerps the object from where it is now toward end, then snaps it exactly to end. Two calls on
    /// the same object run at once and both write its position each frame.
    /// </summary>
    public IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds)
    {
        // The seconds argument is overwritten, so every caller gets a half-second animation
        // whatever value it passes.
        seconds = 0.5f;
        float elapsedTime = 0;
        Vector3 startingPos = objectToMove.transform.position;
        while (elapsedTime < seconds)
        {
            objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
            elapsedTime += Time.deltaTime;
            // One step per rendered frame. Progress uses elapsed time divided by duration, so
            // frame rate changes the number of steps, not the total time.
            yield return new WaitForEndOfFrame();
        }
        // Ensures the final position is exact even when the last lerp fraction fell short of 1.
        objectToMove.transform.position = end;
    }

    public void FacebookLogin()
    {
    }

    /// <summary>
    /// Clears all PlayerConfig data before returning to the login scene, so no profile survives the
    /// sign-out.
    /// </summary>
    public void Signout()
    {
        SoundManager.instance.StartAudioClickSound();
        PlayerConfig.Clear();
        SceneManager.LoadScene("login_scene");
    }

    /// <summary>
    /// Share, Invitation and ShareWithUser only act for guests, by routing them to the login
    /// method; for registered players they just play the click sound.
    /// </summary>
    public void Share()
    {
        SoundManager.instance.StartAudioClickSound();
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        if (PlayerData.IsGuest.ToLower().Equals("true"))
        {
            FacebookLogin();
        }
    }
    public void Invitation()
    {
        SoundManager.instance.StartAudioClickSound();


        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        if (PlayerData.IsGuest.ToLower().Equals("true"))
        {
            FacebookLogin();
        }
    }

    public void ShareWithUser()
    {
        SoundManager.instance.StartAudioClickSound();
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        if (PlayerData.IsGuest.ToLower().Equals("true"))
        {
            FacebookLogin();
        }
    }

    public void ShowSettingPopups()
    {
        SoundManager.instance.StartAudioClickSound();
        ChoosePopScripts.ShowSettingPopup();
    }

    /// <summary>
    /// Shows the shop, then requests the plans for the current OS and app version to fill it.
    /// </summary>
    public void ShowBuyCoin()
    {
        SoundManager.instance.StartAudioClickSound();
        ChoosePopScripts.ShowBuyPopup();

        String VersionName = UnityEngine.Application.version;
        String OsType = String.Empty;
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            OsType = "Android";
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OsType = "iOs";
        }
        GameController.Instance.GetBuyPlane(OsType, VersionName);
    }

    /// <summary>
    /// Profile, friends, profile edit, club and inbox also send the same buy-plan request after
    /// opening their popups.
    /// </summary>
    public void ShowProfileClu()
    {
        SoundManager.instance.StartAudioClickSound();
        Debug.Log("xyz.....kfdfds");
        ChoosePopScripts.ShowProfile();

        String VersionName = UnityEngine.Application.version;
        String OsType = String.Empty;
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            OsType = "Android";
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OsType = "iOs";
        }
        GameController.Instance.GetBuyPlane(OsType, VersionName);
    }

    public void ShowFriends()
    {
        SoundManager.instance.StartAudioClickSound();
        Debug.Log("xyz.....kfdfds");
        ChoosePopScripts.ShowFriendProfile();

        String VersionName = UnityEngine.Application.version;
        String OsType = String.Empty;
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            OsType = "Android";
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OsType = "iOs";
        }
        GameController.Instance.GetBuyPlane(OsType, VersionName);
    }
    public void ShowProfileEditClu()
    {
        SoundManager.instance.StartAudioClickSound();
        Debug.Log("xyz.....kfdfds");
        ChoosePopScripts.ShowProfileEdit();

        String VersionName = UnityEngine.Application.version;
        String OsType = String.Empty;
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            OsType = "Android";
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OsType = "iOs";
        }
        GameController.Instance.GetBuyPlane(OsType, VersionName);
    }
    public void ShowUltimateClube()
    {
        SoundManager.instance.StartAudioClickSound();
        Debug.Log("xyz.....kfdfds");
        ChoosePopScripts.ShowUltimateClub();

        String VersionName = UnityEngine.Application.version;
        String OsType = String.Empty;
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            OsType = "Android";
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OsType = "iOs";
        }
        GameController.Instance.GetBuyPlane(OsType, VersionName);
    }
    /// <summary>
    /// Applies the same 200-chip minimum as the play buttons before offering a private table.
    /// </summary>
    public void ShowPrivateTablePopup()
    {
        SoundManager.instance.StartAudioClickSound();
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
        if (PlayerScore < 200)
        {
            ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
        }
        else
        {
            ChoosePopScripts.ShowPrivateTablePopup();
        }
    }

    /// <summary>
    /// Activates the popup root before its invite child, because a child cannot show under an
    /// inactive parent. Invite data is then requested.
    /// </summary>
    public void ShowInvitePopup()
    {
        ChoosePopScripts.gameObject.SetActive(true);
        ChoosePopScripts.InvitePopups.SetActive(true);
        GameController.Instance.GetInviteData();
    }

    public void ShowInboxPopup()
    {
        SoundManager.instance.StartAudioClickSound();
        ChoosePopScripts.ShowInboxPopup();
        GameController.Instance.GetNotificationList();

        String VersionName = UnityEngine.Application.version;
        String OsType = String.Empty;
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            OsType = "Android";
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OsType = "iOs";
        }
        GameController.Instance.GetBuyPlane(OsType, VersionName);
    }

    public void ShowCommingSoonPopupPopup()
    {
        ChoosePopScripts.ShowCommingSoonPopup();
    }

    /// <summary>
    /// Deactivates the lobby object itself, which runs OnDisable and removes every notification
    /// handler.
    /// </summary>
    public void hideBuyPopup()
    {
        gameObject.SetActive(false);
    }

    #endregion

    #region Network And User Profile Methods

    /// <summary>
    /// Setting Popup Button Rate Us Clicked
    /// </summary>
    public void RateUs()
    {
        // Only Android and iOS open a page; on other platforms, such as the editor, the click only
        // plays a sound.
        SoundManager.instance.playButtonClick();
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("http://www.google.com");
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("http://www.google.com");

        }
    }

    #endregion

    #region Connection

    /// <summary>
    /// Restarts the reconnect watcher on every call, so only one ReconnectPhoton runs at a time.
    /// </summary>
    private bool CheckForConnection()
    {
        if (ReconnectCoroutine != null)
        {
            StopCoroutine(ReconnectCoroutine);
        }
        // The coroutine does its first check a frame later, so the value returned below reflects
        // the state at call time only. Callers here ignore it.
        ReconnectCoroutine = StartCoroutine(ReconnectPhoton());
        // connectedAndReady requires both a connection and a ready client; a connection still
        // being set up counts as not ready.
        if (PhotonNetwork.connectedAndReady)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Every play path ends here, so changing the gameplay scene or its delay happens in
    /// LoadGamePlayScene.
    /// </summary>
    void LoadNextScene()
    {
        StartCoroutine(LoadGamePlayScene());
    }



    /// <summary>
    /// Each connection event starts another GetBonus. Parallel copies can run, and each one stops
    /// once isBonusGet is true.
    /// </summary>
    public override void ServerConnected()
    {
        ReConnectPopup.Hide();
        StartCoroutine(GetBonus());
    }

    /// <summary>
    /// A disconnect restarts the reconnect watcher, which shows the reconnect popup and retries
    /// every 5 seconds.
    /// </summary>
    public override void ServerDisconnected()
    {
        CheckForConnection();
    }

    /// <summary>
    /// The scene change for private tables happens here once the room join succeeds, rather than in
    /// PrivateTableDataResponse.
    /// </summary>
    public override void RoomJoinSuccess()
    {
        LoadNextScene();
    }

    /// <summary>
    /// The base behaviour runs first, then bonus polling starts if connected, and the header is
    /// redrawn from saved data.
    /// </summary>
    public override void LoginSuccessfully()
    {
        base.LoginSuccessfully();
        if (PhotonNetwork.connectedAndReady)
        {
            StartCoroutine(GetBonus());
        }
        SetUserProfileData();
    }

    public override void RoomJoinFailure()
    {
    }


    #endregion

    /// <summary>
    /// Set User Profile Data
    /// </summary>
    public void SetUserProfileData()
    {
        // Redraws the header from saved PlayerConfig data. It is called after every save that
        // changes score, name or guest state.
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        Debug.Log("<color=white>" + PlayerData.UserName + " " + PlayerData.Score + "</color>");
        // The button sprite tells a guest (sign in) apart from a registered player (sign out).
        if (PlayerData.IsGuest.ToLower().Equals("true"))
        {
            FacebookLoginButton.GetComponent<Image>().sprite = FbSigninSprite;
        }
        else
        {
            FacebookLoginButton.GetComponent<Image>().sprite = FbSignoutSprite;
        }
        // The score is saved as text and formatted for display by CommonUtils.getCoinsInWord. A
        // non-numeric saved score throws here.
        UserCoin.text = CommonUtils.getCoinsInWord(Convert.ToDecimal(PlayerData.Score));
        UserHamer.text = PlayerData.Hammer;
        UserName.text = PlayerData.UserName;
        StartCoroutine(CommonUtils.SetImageFromURL(this, PlayerData.ProfilePicUrl, UserImage));
    }

    /// <summary>
    /// Update Score Notification
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void UpdateUserprofileData(object sender, object args)
    {
        // Expects a GetScorePojo in args and updates only score and hammers. It closes the buy and
        // invalid popups first, then saves and redraws.
        ChoosePopScripts.hideBuyPopup();
        ChoosePopScripts.hideInvalidPopupPopup();
        GetScorePojo getScorePojo = (GetScorePojo)args;
        PlayerDataModel playerData = PlayerConfig.GetPlayerData();
        playerData.Score = getScorePojo.Points;
        playerData.Hammer = getScorePojo.Hammer;
        print("**************************2");
        PlayerConfig.SavePlayerData(playerData);
        SetUserProfileData();
    }
    /// <summary>
    /// Forces NORMAL_TABLE and creates or joins a room named by the private table code. The scene
    /// loads later from RoomJoinSuccess.
    /// </summary>
    public void PrivateTableDataResponse(object sender, object args)
    {
        CreatePrivateTable PrivateTable = (CreatePrivateTable)args;
        GameController.Instance.SetGameType(GameType.NORMAL_TABLE);
        // GameVariationType is read from the controller as it stands, so the variation chosen
        // earlier carries into the private table.
        PhotonManager.Instance.CreateAndJoinGame(GameController.Instance.GameVariationType, "PrivateTable", PrivateTable.TableCode, GameType.NORMAL_TABLE.ToString());
    }
    public void EnterCodeData(object sender, object args)
    {
        string code = (string)args;
        GameController.Instance.SendReferalCode(code);
    }

    /// <summary>
    /// Reposts the referral result as one of three notifications, depending on the exact,
    /// case-sensitive status text. Any other status is ignored.
    /// </summary>
    public void EnterCodeDataResponse(object sender, object args)
    {

        RefrralCodeData refrralCodeDatas = (RefrralCodeData)args;
        // Only "Redeemed" grants anything. Its offer and total amounts are copied into a
        // CommonBonusPojo for the bonus popup.
        if (refrralCodeDatas.Status.Equals("Invalid Referral Code"))
        {
            this.PostNotification("InvalidCode", refrralCodeDatas);
        }
        else if (refrralCodeDatas.Status.Equals("Already Redeemed"))
        {
            this.PostNotification("AlreadyRedeem", refrralCodeDatas);
        }
        else if (refrralCodeDatas.Status.Equals("Redeemed"))
        {
            this.PostNotification("SuccessRedeem", refrralCodeDatas);
            CommonBonusPojo CommonBonusPojos = new CommonBonusPojo();
            CommonBonusPojos.BonusCoins = refrralCodeDatas.OfferCoins;
            CommonBonusPojos.BonusHammer = refrralCodeDatas.OfferHammer;
            CommonBonusPojos.TotalCoins = refrralCodeDatas.TotalCoins;
            CommonBonusPojos.TotalHammer = refrralCodeDatas.TotalHammer;
            ChoosePopScripts.ShowBonusPopups(CommonBonusPojos);
            SoundManager.instance.StartAudioChipCollectSound();
        }
    }

    public void SendInboxReadStatusData(object sender, object args)
    {
        InboxData inboxData = (InboxData)args;
        GameController.Instance.UpdateInboxStatus(inboxData.Id);
    }

    /// <summary>
    /// Inbox rewards reuse the referral result shape. The inbox closes before the bonus popup
    /// opens.
    /// </summary>
    public void ReciveInboxResponseData(object sender, object args)
    {
        ChoosePopScripts.hideInboxPopup();
        RefrralCodeData refrralCodeDatas = (RefrralCodeData)args;
        CommonBonusPojo CommonBonusPojos = new CommonBonusPojo();
        CommonBonusPojos.BonusCoins = refrralCodeDatas.OfferCoins;
        CommonBonusPojos.BonusHammer = refrralCodeDatas.OfferHammer;
        CommonBonusPojos.TotalCoins = refrralCodeDatas.TotalCoins;
        CommonBonusPojos.TotalHammer = refrralCodeDatas.TotalHammer;
        ChoosePopScripts.ShowBonusPopups(CommonBonusPojos);
        SoundManager.instance.StartAudioChipCollectSound();
    }

    public void ShareRefferalCode(object sender, object args)
    {
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        string RefferalUrl = PlayerData.RefferalUrl;
        nativeShare.ShareScreenshotWithText(RefferalUrl);
    }

    /// <summary>
    /// Marks bonus data as received, which stops GetBonus, then either starts the countdown or
    /// requests the redeem immediately.
    /// </summary>
    public void GetBonusData(object sender, object args)
    {
        isBonusGet = true;
        BonusData bonusData = (BonusData)args;
        // Both dates are parsed with DateTime.Parse under the current culture, so the server
        // format must match it.
        DateTime CurrentDate = DateTime.Parse(bonusData.CurrentDate);
        DateTime UpComingRedeemOn = DateTime.Parse(bonusData.UpComingRedeemOn);
        // With a current time of 10:00:00 and redeem time 12:30:15, the countdown starts at
        // "02:30:15". Once the redeem time is reached, the redeem is requested straight away.
        if (CurrentDate < UpComingRedeemOn)
        {
            isBonus = false;
            GetBonusImg.gameObject.SetActive(false);
            if (TimerCoroutine != null)
            {
                StopCoroutine(TimerCoroutine);
            }
            TimerCoroutine = StartCoroutine(BonusCountdown(CurrentDate, UpComingRedeemOn));
        }
        else
        {
            isBonus = true;
            BonusTimerText.text = "Get Bonus";
            GetBonusImg.gameObject.SetActive(true);
            // No countdown is started in this branch, so a countdown already running keeps
            // updating the same text.
            GameController.Instance.GetRedeemBonus();
        }
    }

    /// <summary>
    /// Shows the redeemed amounts and totals in the bonus popup. This handler does not change the
    /// saved score.
    /// </summary>
    public void GetBonusRedeemData(object sender, object args)
    {
        BonusData bonusData = (BonusData)args;
        CommonBonusPojo CommonBonusPojos = new CommonBonusPojo();
        CommonBonusPojos.BonusCoins = bonusData.BonusCoins;
        CommonBonusPojos.BonusHammer = bonusData.BonusHammer;
        CommonBonusPojos.TotalCoins = bonusData.TotalCoins;
        CommonBonusPojos.TotalHammer = bonusData.TotalHammer;
        ChoosePopScripts.ShowBonusPopups(CommonBonusPojos);
        SoundManager.instance.StartAudioChipCollectSound();
    }

    /// <summary>
    /// Animates the header by the bonus amount and saves the server totals through AnimateTextSet,
    /// then restarts bonus polling.
    /// </summary>
    public void AddBonusCoin(object sender, object args)
    {
        CommonBonusPojo CommonBonusPojos = (CommonBonusPojo)args;
        StartCoroutine(AnimateTextSet(CommonBonusPojos));
        // Clearing this before GetBonus starts lets the new polling loop run until fresh bonus
        // times arrive.
        isBonusGet = false;
        // Skipped when BonusData already showed the gift popup during a running countdown.
        if (!isGift)
        {
            ShowGetGiftPopup();
        }
        StartCoroutine(GetBonus());
    }

    public void ShowProgress(object sender, object args)
    {
        LoginOverlays.ShowProgress();
    }

    public void HideProgress(object sender, object args)
    {
        LoginOverlays.HideProgress();
    }

    // INTERNAL METHODS //
    public IEnumerator BonusCountdown(DateTime Now, DateTime end)
    {
        // Runs until stopped through TimerCoroutine. The start time is a server timestamp advanced
        // by Time.deltaTime every frame rather than reread from a clock.
        while (true)
        {
            // Only the Hours, Minutes and Seconds parts of the remaining span are formatted.
            TimeSpan remaining = end - Now;
            string timeText = (String.Format("{0:D2}:{1:D2}:{2:D2}", remaining.Hours, remaining.Minutes, remaining.Seconds));
            if (Now < end)
            {
                isBonus = false;
                BonusTimerText.text = timeText;
                GetBonusImg.gameObject.SetActive(false);
            }
            else
            {
                isBonus = true;
                BonusTimerText.text = "Get Bonus";
                GetBonusImg.gameObject.SetActive(true);
            }
            yield return null;
            // Advancing after the yield means the first frame shows the full remaining time.
            Now = Now.Add(TimeSpan.FromSeconds(Time.deltaTime));
        }
    }

    // CO-ROUTINES //
    public IEnumerator ReconnectPhoton()
    {
        // Yields one frame so the first check happens after the caller has finished its own setup.
        yield return null;
        if (!PhotonNetwork.connectedAndReady)
        {
            if (!PhotonNetwork.connected)
            {
                ReConnectPopup.Show();
            }

            // Loops until Photon is ready. Retries are throttled to every 5 seconds while
            // disconnected; while connected but not yet ready it checks every frame.
            while (true)
            {
                if (PhotonNetwork.connectedAndReady)
                {
                    ReConnectPopup.Hide();
                    break;
                }

                // The popup is shown again on each retry in case something hid it in between.
                if (!PhotonNetwork.connected)
                {
                    ReConnectPopup.Show();
                    PhotonNetwork.Reconnect();
                    yield return new WaitForSeconds(5f);
                }
                else
                {
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// Waits 2 seconds, then requests user data every 10 seconds while connected. It ends when
    /// GetBonusData or BonusData (reached from ScoreUpdate) sets isBonusGet.
    /// </summary>
    public IEnumerator GetBonus()
    {
        yield return new WaitForSeconds(2);
        // The trailing yield return null keeps the loop from spinning within a single frame while
        // disconnected.
        while (!isBonusGet)
        {
            if (PhotonNetwork.connectedAndReady)
            {
                GameController.Instance.GetUserData();
                yield return new WaitForSeconds(10f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Requests a redeem every 3 seconds while isBonus stays true and Photon is connected.
    /// </summary>
    public IEnumerator RedeemBonusCoroutines()
    {
        yield return null;
        while (isBonus)
        {
            if (PhotonNetwork.connected)
            {
                GameController.Instance.GetRedeemBonus();
                yield return new WaitForSeconds(3f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Ends 3 seconds after the first frame in which Photon is connected.
    /// </summary>
    public IEnumerator GetGiftCoroutines()
    {
        bool status = true;
        yield return null;
        while (status)
        {
            if (PhotonNetwork.connected)
            {
                status = false;
                yield return new WaitForSeconds(3f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Counts the header up in ten frame steps, then sets the exact sum and saves the totals sent
    /// by the server.
    /// </summary>
    public IEnumerator AnimateTextSet(CommonBonusPojo CommonBonusPojos)
    {
        decimal AddValue = Convert.ToDecimal(CommonBonusPojos.BonusCoins);
        PlayerDataModel PlayerDataModels = PlayerConfig.GetPlayerData();
        decimal CurrentValue = Convert.ToDecimal(PlayerDataModels.Score);
        decimal Total = CurrentValue;
        // For a bonus of 500 on a score of 1000, the step is 50. The loop runs for i = 1, 51, …,
        // 451, ten times, and the display ends at 1500.
        decimal incrementValue = AddValue / 10;
        // A bonus of 0 gives a step of 0. The condition 1 <= 0 is false at once, so the loop is
        // skipped and nothing spins.
        for (decimal i = 1; i <= AddValue; i += incrementValue)
        {
            Total += incrementValue; 
            UserCoin.text = CommonUtils.getCoinsInWord(Total);
            yield return null;
        }

        // Sets the exact sum, so the display is right even when the step count did not land on the
        // total.
        Total = CurrentValue + AddValue;
        UserCoin.text = CommonUtils.getCoinsInWord(Total);
        SoundManager.instance.StartAudioTurnCoinSound();
        // The saved score and hammers come from the server totals, not from the local sum shown on
        // screen.
        PlayerDataModels.Score = CommonBonusPojos.TotalCoins;
        print("**************************3");
        PlayerDataModels.Hammer = CommonBonusPojos.TotalHammer;
        PlayerConfig.SavePlayerData(PlayerDataModels);
    }

    /// <summary>
    /// Adds coins to the saved score, updates the header and writes the new total to the Points
    /// column. Start reads that column to decide the table locks.
    /// </summary>
    public void Reward_Points_New(decimal coins, string RewardType)
    {
        Debug.Log("<color=blue>Rewarding New Points : " + coins + "</color>");
        PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
        decimal PreviousPoints = System.Convert.ToDecimal(PlayerData.Score);
        decimal CurrentPoints = PreviousPoints + coins;
        UserCoin.text = CommonUtils.getCoinsInWord(CurrentPoints);
        PlayerData.Score = CurrentPoints.ToString();
        PlayerConfig.SavePlayerData(PlayerData);

        String CurrentUserID = PlayerData.UserID;
        using SqlConnection con = new SqlConnection(_conString);
        con.Open();
        // Points is written with the same value saved locally, keeping the lock checks on the next
        // Start in step with the header.
        string Qry = "update UserProfileTbl set Points=@Points where UserId=@UserId";
        SqlCommand cmd = new SqlCommand(Qry, con);
        cmd.Parameters.AddWithValue("@Points", CurrentPoints.ToString());
        cmd.Parameters.AddWithValue("@UserId", CurrentUserID ?? string.Empty);
        cmd.ExecuteNonQuery();
        con.Close();

        // "ads" always shows the ad reward panel, and "earn" shows the coin count. Any other type
        // saves the points without a popup.
        if (RewardType == "ads")
        {
            Show_Reward_popUP(50000, "ads");
        }
        else if (RewardType == "earn")
        {
            Show_Reward_popUP(coins, "earn");
        }
    }

    /// <summary>
    /// Asks the ad handler to play a rewarded ad.
    /// </summary>
    public void View_Ad_and_Earn()
    {
        galnoren_ad_handler.instance.ShowReward_AD();
    }

    public void ShowBotNotAvailablePopup(object sender, object args)
    {
        ChoosePopScripts.ShowBotNotAvailablePopup();
    }

    /// <summary>
    /// Show Gift popup  at the start of the game
    /// </summary>
    public void ShowGetGiftPopup()
    {
        // Uses the cached common user data, which must already be loaded.
        CommonUserData CommonUserDatas = PlayerConfig.GetCommonUserData();
        // Only the first redeem offer is shown, and only when it carries an OfferCoins value.
        if (CommonUserDatas.redeemoffer != null && CommonUserDatas.redeemoffer.Length > 0)
        {
            GiftPojo GiftPojos = CommonUserDatas.redeemoffer[0];
            if (GiftPojos != null && !string.IsNullOrEmpty(GiftPojos.OfferCoins))
            {
                ChoosePopScripts.ShowGiftPopup(GiftPojos);
                SoundManager.instance.StartAudioChipCollectSound();
            }
        }
    }

    /// <summary>
    /// Show Gift Popup  in between the game
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void ShowGiftPopup(object sender, object args)
    {
        // Expects a GiftPojo in args, as posted with OfferData.
        GiftPojo GiftPojos = (GiftPojo)args;
        ChoosePopScripts.ShowGiftPopup(GiftPojos);
        SoundManager.instance.StartAudioChipCollectSound();
    }

    /// <summary>
    /// Resends the stored plan id and receipt once Photon is ready, then stops. An empty PlanId
    /// keeps the loop waiting about 2 seconds per pass.
    /// </summary>
    public IEnumerator ReVerifyAppPurchage()
    {
        yield return null;
        while (!isReverify)
        {
            if (PhotonNetwork.connectedAndReady)
            {
                IAPDataPojo IAPDataPojos = PlayerConfig.GetIAPData();
                // The IAP data is reread on each pass, so a plan saved later is still picked up.
                if (!string.IsNullOrEmpty(IAPDataPojos.PlanId))
                {
                    GameController.Instance.SendBuyPlane(IAPDataPojos.PlanId, IAPDataPojos.ReceptDetail);
                    // The flag is set right after the send, whatever the server later answers.
                    isReverify = true;
                }
                yield return new WaitForSeconds(2f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Clears all saved player data and returns to the login scene.
    /// </summary>
    public void ShowMessagePopupIap(object sender, object args)
    {
        PlayerConfig.Clear();
        SceneManager.LoadScene("login_scene");
    }

    /// <summary>
    /// Sends the chosen offer id with an empty receipt. An empty or null id only sets
    /// isBeforPurchage.
    /// </summary>
    public void SendBeforPurchageData(object sender, object args)
    {
        isBeforPurchage = true;
        string OfferId = (string)args;
        if (!string.IsNullOrEmpty(OfferId))
        {
            GameController.Instance.SendBuyPlane(OfferId, string.Empty);
        }
    }

    /// <summary>
    /// Forwards the selected avatar image to the server. The profile is changed only when
    /// UpdateImageProfilePic comes back.
    /// </summary>
    public void UpdateAvtarImage(object sender, object args)
    {
        AvtarPojo AvtarPojos = (AvtarPojo)args;
        GameController.Instance.UpdateUserImage(AvtarPojos.Image);
    }

    /// <summary>
    /// Closes the avatar popup, saves the new picture URL and reloads the header image from it.
    /// </summary>
    public void UpdateUserProfileImage(object sender, object args)
    {
        ChoosePopScripts.hideAvtarPopup();
        AvtarPojo AvtarPojos = (AvtarPojo)args;
        PlayerDataModel playerData = PlayerConfig.GetPlayerData();

        print("**************************4");
        playerData.ProfilePicUrl = AvtarPojos.Image;
        PlayerConfig.SavePlayerData(playerData);
        StartCoroutine(CommonUtils.SetImageFromURL(this, AvtarPojos.Image, UserImage));
    }

    /// <summary>
    /// Reads the first bonustime entry from the cached common data. An empty array throws, so
    /// ScoreUpdate depends on the server always sending one.
    /// </summary>
    public void BonusData()
    {
        CommonUserData CommonUserDatas = PlayerConfig.GetCommonUserData();
        isBonusGet = true;
        // Setting isBonusGet here also stops any GetBonus loops started earlier.
        BonusData BonusDatas = CommonUserDatas.bonustime[0];
        DateTime Now = DateTime.Parse(BonusDatas.CurrentDate);
        DateTime end = DateTime.Parse(BonusDatas.UpComingRedeemOn);
        // While waiting, it starts the countdown and shows the gift popup once. isGift then blocks
        // AddBonusCoin from showing it a second time.
        if (Now < end)
        {
            isBonus = false;
            GetBonusImg.gameObject.SetActive(false);
            if (TimerCoroutine != null)
            {
                StopCoroutine(TimerCoroutine);
            }
            TimerCoroutine = StartCoroutine(BonusCountdown(Now, end));
            // isGift is never cleared in this class, so it stays true for the rest of the visit
            // once set.
            isGift = true;
            ShowGetGiftPopup();
        }
        else
        {
            isBonus = true;
            BonusTimerText.text = "Get Bonus";
            GetBonusImg.gameObject.SetActive(true);
            GameController.Instance.GetRedeemBonus();
        }
    }

    /// <summary>
    /// Handles the score notification from the Photon manager. It copies the first cached score
    /// entry into the saved player data, redraws the header, checks the coin-length limit and
    /// refreshes the bonus state.
    /// </summary>
    public void ScoreUpdate(object sender, object args)
    {
        Debug.Log("kinhfjh");
        // The status preference flags a pending free-coin refresh. A missing key returns an empty
        // string, which leaves the refresh below skipped.
        string freecoin = PlayerPrefs.GetString("status");
        print(freecoin);

        IsEnable = true;
        CommonUserData CommonUserDatas = PlayerConfig.GetCommonUserData();
        // Score[0] must exist in the cached common data, otherwise this throws before anything is
        // saved.
        GetScorePojo getScorePojo = CommonUserDatas.Score[0];
        PlayerDataModel playerData = PlayerConfig.GetPlayerData();
        playerData.Score = getScorePojo.Points;
        playerData.Hammer = getScorePojo.Hammer;
        playerData.UserName = getScorePojo.Name;
        playerData.PlayerId = getScorePojo.PlayerId;
        playerData.TableCoin = getScorePojo.TableCoin;
        playerData.CoinLength = getScorePojo.CoinLength;
        print("**************************5");
        PlayerConfig.SavePlayerData(playerData);
        SetUserProfileData();
        CommonUserDataPojo CommonData = PlayerConfig.GetCommonData();
        SignUpBenefit[] SignUpBenefits = CommonData.signupbenefit;
        // The limit compares digit counts. With MaxCoinLength 12, a points string longer than 10
        // characters triggers the popup.
        if (getScorePojo.Points.Length > Convert.ToInt64(SignUpBenefits[0].MaxCoinLength) - 2)
        {
            // A missing saved time is replaced by now, so Convert.ToDateTime always gets a value
            // to parse.
            DateTime LimitDate = Convert.ToDateTime(String.IsNullOrEmpty(PlayerConfig.GetLimitTime()) ? DateTime.Now.ToString() : PlayerConfig.GetLimitTime());
            // Shows the popup at most once every 5 hours and stores the time it was shown.
            if (string.IsNullOrEmpty(PlayerConfig.GetLimitTime()) || DateTime.Now > LimitDate.AddHours(5))
            {
                ChoosePopScripts.ShowCoinLimitPopup();
                PlayerConfig.SaveLimitTime(DateTime.Now.ToString());
            }
        }
        // Bonus state is refreshed on every score update, which also ends any GetBonus polling.
        BonusData();



        // bool.ToString() gives "False", so only that exact capitalised string triggers this
        // branch. The flag is then flipped to "True", so it runs once.
        if (freecoin == (false.ToString()))
        {
            print("false\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\\");
            print(playerData.UserEmail);
            string Value = PlayerPrefs.GetString("freecoinvaluyeset");

            freecoin = (true.ToString());
            PlayerPrefs.SetString("status", freecoin);
            UserCoin.text = Value;

            // The coin text set from the preference just above is replaced at once by the saved
            // score.
            PlayerDataModel newUpdatedData = PlayerConfig.GetPlayerData();
            UserCoin.text = CommonUtils.getCoinsInWord(Convert.ToDecimal(newUpdatedData.Score));
        }
    }
    public void GetVideoBonus(object sender, object args)
    {

    }

    public void LoadNextAfterSelect(object sender, object args)
    {
        LoadNextScene();
    }

    /// <summary>
    /// Deletes every PlayerPrefs key, including the free-coin status and limit time, then loads the
    /// login scene.
    /// </summary>
    public void delete()
    {
        PlayerPrefs.DeleteAll();
        Application.LoadLevel("login_scene");
    }
    void OnApplicationQuit()
    {
        Debug.Log("Application ending after " + Time.time + " seconds");
    }


    /// <summary>
    /// Reward_PopUP child 0 is the earned-chips panel and child 1 the ad panel; both are hidden
    /// first so only one ever shows.
    /// </summary>
    public void Show_Reward_popUP(decimal coins, string RewardType)
    {
        // Resetting both children first keeps a panel left open from an earlier reward from
        // showing next to the new one.
        Reward_PopUP.transform.GetChild(0).gameObject.SetActive(false);
        Reward_PopUP.transform.GetChild(1).gameObject.SetActive(false);
        if (RewardType == "ads")
        {
            Reward_PopUP.SetActive(true);
            Reward_PopUP.transform.GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            // The cast applies before the division. 60000 coins gives 3, while 20000 or 10000
            // gives 1 or 0, and both of those fall to the fixed single-reward text.
            int RewardCount = (int)coins / 20000;
            string CounterLabel = string.Empty;
            if (RewardCount > 1)
            {
                CounterLabel = "Hurray! You got " + RewardCount + "*20k Chips for completing " + RewardCount + " Gameplays.";
            }
            else
            {
                CounterLabel = "Hurray! You got 20k Chips for completing 10 Gameplays.";
            }

            Reward_PopUP.SetActive(true);
            Reward_PopUP.transform.GetChild(0).gameObject.SetActive(true);
            Reward_PopUP.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = CounterLabel;
        }
    }

    #region Variation Button Listeners
    /// <summary>
    /// Listener used for the joker button. It follows Joker_Cliked without the bank-popup branch.
    /// </summary>
    void JokerButtonClicked()
    {
        LoginOverlays.ShowProgress();
        SoundManager.instance.StartAudioClickSound();
        if (VariationPanel.activeSelf == true)
        {
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.JOKER_TABLE);
            Tour_game_handler.instance.GameRoomName = "Play Joker";
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************9");
                PlayerConfig.SavePlayerData(PlayerData);
                LoadNextScene();
            }

        }
    }

    /// <summary>
    /// Listener version of Play_Muflis_cliked without the bank-popup branch; it loads the game
    /// synchronously.
    /// </summary>
    void MuflisButtonClicked()
    {
        LoginOverlays.ShowProgress();
        SoundManager.instance.StartAudioClickSound();
        print("gdsfgdsfgfs000000000        PlayMuflis----------");
        if (VariationPanel.activeSelf == true)
        {
            print("gdsfgdsfgfs000000000        PlayMuflis and ar      ----------");
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.MUFLIS_TABLE);
            Tour_game_handler.instance.GameRoomName = "Muflis";
            Debug.Log("//////////////" + GameType.MUFLIS_TABLE);
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                return;
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************9");
                PlayerConfig.SavePlayerData(PlayerData);
                LoadNextScene();
            }
        }
    }

    /// <summary>
    /// Listener version of AK47_Cliked; the game type is set before the score check.
    /// </summary>
    void AK47ButtonClicked()
    {
        LoginOverlays.ShowProgress();
        SoundManager.instance.StartAudioClickSound();
        if (VariationPanel.activeSelf == true)
        {
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.AK47_TABLE);
            Debug.Log("//////////////" + GameType.AK47_TABLE);
            Tour_game_handler.instance.GameRoomName = "Ak47";
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                return;
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************10");
                PlayerConfig.SavePlayerData(PlayerData);
            }
            // Reached only after a successful save, because the low-score branch returns. The
            // scene changes after about one second in total.
            StartCoroutine(DelayedLoadNextScene());
        }
    }

    /// <summary>
    /// Listener version of Hukum_Cliked with the same delayed load as AK47.
    /// </summary>
    void HukumButtonClicked()
    {
        LoginOverlays.ShowProgress();
        SoundManager.instance.StartAudioClickSound();
        if (VariationPanel.activeSelf == true)
        {
            print("SSSSSSSSSSSSS");
            MainPanel.transform.SetSiblingIndex(3);
            VariationPanel.SetActive(false);
            NoLimitTablePanel.SetActive(false);
            HideGamePalyPanel();
            TypeBackgroundPanel.SetActive(false);
            StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1f));
            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            decimal PlayerScore = Convert.ToDecimal(PlayerData.Score);
            GameController.Instance.SetGameType(GameType.HUKUM);
            Tour_game_handler.instance.GameRoomName = "Assume";
            if (PlayerScore < 200)
            {
                ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
                return;
            }
            else
            {
                PlayerData.Difference = "0";
                print("**************************11");
                PlayerConfig.SavePlayerData(PlayerData);
            }
            StartCoroutine(DelayedLoadNextScene());
        }
    }
    #endregion
}
