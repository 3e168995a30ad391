/*
 * Shows a one-button message whose OK listener plays the click sound, hides the popup and posts
 * HideMainOverlay so the host root closes as well.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComingSoonScript : MonoBehaviour {

		public Button OkButton;
		public Text Message;
	
		// Use this for initialization
		void Start () {
		
				OkButton.onClick.AddListener (() => {
					SoundManager.instance.StartAudioClickSound();
						gameObject.SetActive (false);
						this.PostNotification (ChoosePopScript.HideMainOverlay);
						
				});
		
		}
	
		public void Show ()
		{
				gameObject.SetActive (true);
		}

		public void SetMessage (string Msg)
		{
				Message.text = Msg;
		}
	
}
