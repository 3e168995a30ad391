using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One-line message with an OK button, shown by ChoosePopScript and PopupHandler. OK hides it and
/// posts HideMainOverlay so the overlay root that hosts it closes too.
/// </summary>
public class MessagePopupScript : MonoBehaviour {

		public Button OkButton;
		public Text Message;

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
