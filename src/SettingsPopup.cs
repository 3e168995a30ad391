/*
 * Runs a settings panel whose buttons are all wired in Start. The sound and vibration buttons
 * toggle values stored through PlayerConfig. CheckDefault first sets each button's sprite and tag
 * from the saved value, and each click then saves the opposite value and swaps the sprite the same
 * way. Leaving the panel deactivates its object and posts a named notification.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class SettingsPopup : MonoBehaviour {

	public Button btnClose;
	public Button btnFacebookSignIn;
	public Button btnAboutUs;
	public Button btnRateus;
	public Button btnSupport;
	public Button btnSound;
	public Button btnVibrate;
	public Button btnTC;
	public Text PlayerId;
	/// <summary>
	/// Awake replaces this with a newly constructed and initialized controller, so any value
	/// assigned in the Inspector is not kept.
	/// </summary>
	public FBController FBController;


    public void ShowSettingPopup()
	{
		this.gameObject.SetActive (true);
	}

	/// <summary>
	/// Runs before Start, so the controller exists and is initialized before any button is wired.
	/// </summary>
	void Awake(){
		FBController = new FBController ();
		FBController.init ();
	}

	public void HideSettingPopup()
	{
		this.gameObject.SetActive (false);
		// Closing posts HideMainOverlay, while leaving for the about or support popups does not.
		this.PostNotification("HideMainOverlay");
	}

	// Use this for initialization
	void Start () {
        btnClose.onClick.AddListener (() => {
			
			HideSettingPopup();
			SoundManager.instance.StartAudioClickSound();

		});
	
		btnAboutUs.onClick.AddListener (ShowAnoutPopup);
		btnSupport.onClick.AddListener (ShowSupportPopup);
		btnFacebookSignIn.onClick.AddListener (FacebookLogin);
		btnTC.onClick.AddListener (() => {
		Application.OpenURL("http://obvalor.example/privacy.html");
		});

		// Sets the sound and vibration icons from the saved values before any click can toggle
		// them.
		CheckDefault ();
		PlayerDataModel datamodel = PlayerConfig.GetPlayerData ();
		PlayerId.text = "Player ID = "+datamodel.PlayerId;

		btnSound.onClick.AddListener (()=>{

			SoundManager.instance.StartAudioClickSound();
			// A stored 1 makes this click save 0 and show notification1. Any other value saves 1
			// and shows notification2. Either way the result matches what CheckDefault draws for
			// the newly saved value.
			int data = PlayerConfig.GetSoundata();

			if (data == 1) {// on

				// change to  off
				Texture2D soundonTexture = (Texture2D)Resources.Load ("notification1");
				// The new sprite reuses the current sprite's texture rect and pivot, so the button
				// must already have a sprite.
				Sprite soundonSprite = Sprite.Create (soundonTexture, btnSound.image.sprite.textureRect, btnSound.image.sprite.pivot);
				btnSound.image.sprite = soundonSprite;
				btnSound.tag = "1";
	
				PlayerConfig.SaveSoundData (0);


			} else {

				// change to on
				Texture2D soundoffTexture = (Texture2D)Resources.Load ("notification2");
				Sprite soundoffSprite = Sprite.Create (soundoffTexture, btnSound.image.sprite.textureRect, btnSound.image.sprite.pivot);
				btnSound.image.sprite = soundoffSprite;
				btnSound.tag = "0";
				PlayerConfig.SaveSoundData (1);
				// A second click sound plays only when sound is switched back on.
				SoundManager.instance.StartAudioClickSound();
			}
		});

		btnVibrate.onClick.AddListener (()=>{

			SoundManager.instance.StartAudioClickSound();
			int data = PlayerConfig.GetVibrationData();
			if(data == 1){// on
				
				print("1");

				Texture2D vibrationonTexture = (Texture2D)Resources.Load ("notification1");
				Sprite vibrationonSprite = Sprite.Create (vibrationonTexture, btnVibrate.image.sprite.textureRect, btnVibrate.image.sprite.pivot);
				btnVibrate.image.sprite = vibrationonSprite;
				btnVibrate.tag = "1";

				PlayerConfig.SaveVibrationData(0);

			}else{

				print("0");

				Texture2D vibrationoffTexture = (Texture2D)Resources.Load ("notification2");
				Sprite vibrationoffSprite = Sprite.Create (vibrationoffTexture, btnVibrate.image.sprite.textureRect, btnVibrate.image.sprite.pivot);
				btnVibrate.image.sprite = vibrationoffSprite;
				btnVibrate.tag = "0";
				PlayerConfig.SaveVibrationData(1);
				// Vibrates once as feedback when vibration is switched on.
				SoundManager.instance.vibrate();
			}
			
		});

		btnRateus.onClick.AddListener (()=>{
		// On any other platform this button does nothing.
		if(Application.platform == RuntimePlatform.Android){
			Application.OpenURL( "http://www.google.com" );
		}
		});
	}
		
	public void FacebookLogin()
	{
	}

	// Update is called once per frame
	void Update () {
		
	}

	private void ShowAnoutPopup()
	{
		SoundManager.instance.StartAudioClickSound();
		this.gameObject.SetActive (false);
		this.PostNotification("ShowAboutUsPopup");
	}


	private void ShowSupportPopup()
	{
		this.gameObject.SetActive (false);
		this.PostNotification("ShowSupportUsPopup");
	}


	/// <summary>
	/// For both sound and vibration, a saved 1 maps to notification2 with tag "0", and any other
	/// value maps to notification1 with tag "1".
	/// </summary>
	public void CheckDefault()
	{
		int soundata = PlayerConfig.GetSoundata();

		if (soundata != 1) {// off

			Texture2D soundonTexture = (Texture2D)Resources.Load ("notification1");
			Sprite soundonSprite = Sprite.Create (soundonTexture, btnSound.image.sprite.textureRect, btnSound.image.sprite.pivot);
			btnSound.image.sprite = soundonSprite;
			btnSound.tag = "1";


		} else {

			Texture2D soundoffTexture = (Texture2D)Resources.Load ("notification2");
			Sprite soundoffSprite = Sprite.Create (soundoffTexture, btnSound.image.sprite.textureRect, btnSound.image.sprite.pivot);
			btnSound.image.sprite = soundoffSprite;
			btnSound.tag = "0";

		}

		int vibrationdata = PlayerConfig.GetVibrationData();
		if(vibrationdata != 1){// off



			Texture2D vibrationonTexture = (Texture2D)Resources.Load ("notification1");
			Sprite vibrationonSprite = Sprite.Create (vibrationonTexture, btnVibrate.image.sprite.textureRect, btnVibrate.image.sprite.pivot);
			btnVibrate.image.sprite = vibrationonSprite;
			btnVibrate.tag = "1";



		}else{


			Texture2D vibrationoffTexture = (Texture2D)Resources.Load ("notification2");
			Sprite vibrationoffSprite = Sprite.Create (vibrationoffTexture, btnVibrate.image.sprite.textureRect, btnVibrate.image.sprite.pivot);
			btnVibrate.image.sprite = vibrationoffSprite;
			btnVibrate.tag = "0";

		}
	}

}
