/*
 * Hosts the game's popups as children of one root object. Each Show method activates the root and
 * one popup, and each hide method deactivates both; some Show methods first hide Profile or Friend
 * so the new popup takes its place. Five notifications, registered in Awake and removed in
 * OnDestroy, let other scripts close the root or open the About, Support, Enter Code and IAP error
 * popups. Popups with a script reference get their content through it after being activated.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Purchasing;
using JsonData;

public class ChoosePopScript : MonoBehaviour {

	/// <summary>
	/// Posted by popups such as CoinBigPopupScript and GiftPopupScript after they hide themselves,
	/// so the root closes with them.
	/// </summary>
	public const string HideMainOverlay = "HideMainOverlay";
	public const string ShowAboutUsPopup = "ShowAboutUsPopup";
	public const string ShowSupportUsPopup = "ShowSupportUsPopup";
	public const string ShowEnterCodePopup = "ShowEnterCodePopup";

	public const string ShowBonusPopup = "ShowBonusPopup";
	/// <summary>
	/// Posted by IAPPurchaser when a purchase receipt fails validation.
	/// </summary>
	public const string IapErrorMessage = "IapErrorMessage";

	/// <summary>
	/// Popups are held either as a Canvas or as a bare GameObject; for the Canvas ones, Show
	/// methods reach the object through gameObject.
	/// </summary>
	public Canvas SettingPopup;
	public Canvas BuyPopup;
	public Canvas UltimatePopup;
	public Canvas Profile;
	public Canvas Edit;
	public Canvas Friend;
	public Canvas Qiut;
	public Canvas AboutPopup;
	public Canvas SupportPopup;
	public Canvas PrivateTablePopup;
	public GameObject MessagePopupObject;
	public Canvas EnterCodePopup;
	public Canvas InboxPopups;
	public GameObject InvitePopups;
	public GameObject ComingSoonPopup;
	public GameObject BonusPoupPopup;
	public GameObject NotBotPopup;
	public GameObject GiftPopup;
	public Canvas VipCloubPopup;
	public Canvas RangePopup;
	public Canvas AvtarPopup;
	public GameObject CoinLimitPopup;
	public Canvas BankPopup;

	public Button popupBgLayer;

	/// <summary>
	/// These are components on the popups; MessagePopup, BonusPopupScript and GiftPopupScript
	/// receive content after their popup is shown.
	/// </summary>
	public SettingsPopup PopSetting;
	public BuyPopup BuyPopups;
	public UltimatePopUp UltimatePopUps;
	public ProfilePopUp Profiles;
	public EditProfile Edits;
	public FriendPopUp Friends;
	public AboutUsPopup AboutUsPopup;
	public SupportPopup SupportUsPopup;
	public MessagePopupScript MessagePopup;
	public PrivateTablePopupScript PrivateTablePopupScript;
	public EnterCodepopupScript EnterCodepopupScript;
	public InboxPopup InboxPopupScript;
	public InvitePopup InvitePopup;
	public ComingSoonScript CommingSoonScript;
	public BonusPopupScript BonusPopupScript;
	public BotNotAvailablePopupScript BotNotAvailablePopupScript;
	public GiftPopupScript GiftPopupScript;
	public VipBuyScript VipBuyScript;
	public RangePopupScript RangePopupScript;
	public AvtarPopupScript AvtarPopupScript;
	public BankPopupScript BankPopupScript;

	public VipClubScript Vipclubscript;

	/// <summary>
	/// These are paired objects toggled by coincheck and goldcheck so that exactly one of them is
	/// active.
	/// </summary>
	public GameObject coin;
	public GameObject gold;

	public GameObject request;
		
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}


		/// <summary>
		/// Handlers are registered on awake and removed on destroy with the same pairs, so these
		/// notifications reach it while the root is hidden too and can show it.
		/// </summary>
		void Awake(){
			this.AddObserver(HideMainOverlays,HideMainOverlay);
			this.AddObserver(ShowAboutPopup,ShowAboutUsPopup);
			this.AddObserver(ShowSupportPopup,ShowSupportUsPopup);
			this.AddObserver(ShowEnterCodePopups,ShowEnterCodePopup);
			this.AddObserver(ShowMessagePopupIap,IapErrorMessage);

		}
		void OnDestroy(){
			this.RemoveObserver(HideMainOverlays,HideMainOverlay);
			this.RemoveObserver(ShowAboutPopup,ShowAboutUsPopup);
			this.RemoveObserver(ShowSupportPopup,ShowSupportUsPopup);
			this.RemoveObserver(ShowEnterCodePopups,ShowEnterCodePopup);
			this.RemoveObserver(ShowMessagePopupIap,IapErrorMessage);
		
		}

		public void ShowSettingPopup ()
		{
				gameObject.SetActive (true);
		SettingPopup.gameObject.SetActive (true);
		
		}

		public void ShowBankPopup ()
		{
			gameObject.SetActive (true);
			BankPopup.gameObject.SetActive (true);

		}

		public void ShowEnterCodePopups (object sender, object args)
		{
		// Hides Friend first so that Enter Code replaces it.
		Friend.gameObject.SetActive(false);
				gameObject.SetActive (true);
		EnterCodePopup.gameObject.SetActive (true);
		
		}

		public void ShowCommingSoonPopup ()
		{
		gameObject.SetActive (true);
		ComingSoonPopup.SetActive (true);
		
		}

		
		public void ShowBuyPopup ()
		{
				gameObject.SetActive (true);
				BuyPopup.gameObject.SetActive (true);
		}

		public void ShowUltimateClub()
		{
		// Closes Profile so the Ultimate popup takes its place; ShowQuit and ShowFriendProfile do
		// the same.
		Profile.gameObject.SetActive(false);
		gameObject.SetActive(true);
		UltimatePopup.gameObject.SetActive(true);
		}

		public void ShowQuit()
		{
		Profile.gameObject.SetActive(false);
		gameObject.SetActive(true);
		Qiut.gameObject.SetActive(true);
		}

		public void ShowProfile()
		{
		gameObject.SetActive(true);
		Profile.gameObject.SetActive(true);
		}

		public void ShowProfileEdit()
		{
		gameObject.SetActive(true);
		Edit.gameObject.SetActive(true);
		}

		public void ShowFriendProfile()
		{
		Profile.gameObject.SetActive(false);

		gameObject.SetActive(true);
		Friend.gameObject.SetActive(true);
		}

		public void ShowCoinLimitPopup ()
		{
			gameObject.SetActive(true);
			CoinLimitPopup.SetActive(true);
		}

		public void ShowAvtarPopup ()
		{
			gameObject.SetActive (true);

			AvtarPopup.gameObject.SetActive (true);


		// Requests the avatar list only after the root and the avatar popup are active; this
		// method shows and asks but does not fill the list itself.
		this.PostNotification("GetAvtarList");

		}

		/// <summary>
		/// Deactivating the root also hides any other popup still active under it.
		/// </summary>
		public void hideBuyPopup ()
		{
				gameObject.SetActive (false);
				BuyPopup.gameObject.SetActive (false);
		}

		public void hideInvalidPopupPopup ()
		{
				gameObject.SetActive (false);
		MessagePopupObject.SetActive (false);
		}

	public void hideAvtarPopup ()
		{
				gameObject.SetActive (false);

AvtarPopup.gameObject.SetActive (false);
		}

		public void ShowInboxPopup ()
		{
				gameObject.SetActive (true);
		InboxPopups.gameObject.SetActive (true);
		}

	public void hideInboxPopup ()
		{
				gameObject.SetActive(false);
		InboxPopups.gameObject.SetActive (false);
		}


		/// <summary>
		/// Only the root is deactivated, and child popups keep their own active flag, so any child
		/// left active reappears the next time a Show method activates the root. That is why popups
		/// that close themselves deactivate themselves before posting this.
		/// </summary>
		public void HideMainOverlays(System.Object sender, System.Object args)
		{
		gameObject.SetActive(false);
		}

		public void ShowAboutPopup (System.Object sender, System.Object args)
		{
		gameObject.SetActive (true);
		AboutPopup.gameObject.SetActive (true);
		
		}
		
		public void ShowSupportPopup (System.Object sender, System.Object args)
		{
		gameObject.SetActive (true);
		SupportPopup.gameObject.SetActive (true);
		
		}

		public void ShowPrivateTablePopup ()
		{
			gameObject.SetActive (true);

		PrivateTablePopup.gameObject.SetActive (true);
		
		}

		public void hidePrivateTablepopup ()
		{
			gameObject.SetActive (false);
		
			PrivateTablePopup.gameObject.SetActive (false);
		}


	public void ShowMessagePopupIap (object sender, object args)
		{
		// Both hide calls deactivate the root, so ShowMessagePopup must come after them to
		// reactivate it; in the other order the message would stay hidden.
		hideBuyPopup ();
			HideVipPopup ();

		ShowMessagePopup("Please download original APK from Play Store");
		
		}

			public void ShowMessagePopup (string Message)
		{
			gameObject.SetActive (true);
		
			MessagePopupObject.SetActive (true);
			MessagePopup.SetMessage (Message);

		MessagePopup.Show ();
		
		}

		/// <summary>
		/// The bonus data is passed to BonusPopupScript after its popup is activated, so SetMessage
		/// runs on an active object.
		/// </summary>
		public void ShowBonusPopups (JsonUtils.CommonBonusPojo CommonBonusPojo)
		{
			gameObject.SetActive (true);

			

			BonusPoupPopup.SetActive (true);
			BonusPopupScript.SetMessage (CommonBonusPojo);
		
		}

		public void ShowBotNotAvailablePopup ()
		{
			gameObject.SetActive (true);

			NotBotPopup.SetActive (true);
		
		}

		/// <summary>
		/// The gift data goes to GiftPopupScript, which keeps it for the AddBonusData notification
		/// that its OK button posts.
		/// </summary>
		public void ShowGiftPopup (JsonUtils.GiftPojo data)
		{
			gameObject.SetActive (true);

			GiftPopup.SetActive (true);
			GiftPopupScript.SetMessage (data);
		}

	
		public void ShowVipPopup ()
		{
			gameObject.SetActive (true);

			VipCloubPopup.gameObject.SetActive (true);

		}

		public void HideVipPopup ()
		{
			gameObject.SetActive (false);

			VipCloubPopup.gameObject.SetActive (false);

		}

		public void ShowRangePopup ()
		{
			gameObject.SetActive (true);
			RangePopup.gameObject.SetActive (true);
		}

		public void coincheck()
		{
			coin.SetActive (true);
			gold.SetActive (false);
		}

		public void goldcheck()
		{
			gold.SetActive (true);
			coin.SetActive (false);
		}

}
