using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells the player that no bot could join the table. The popup object is shown by its host
/// (ChoosePopScript, PopupHandler); OK hides it and the host's overlay.
/// </summary>
public class BotNotAvailablePopupScript : MonoBehaviour {

		public Button OkButton;

		void Start () {
				OkButton.onClick.AddListener (() => {
						SoundManager.instance.StartAudioClickSound();
						gameObject.SetActive (false);
						this.PostNotification (ChoosePopScript.HideMainOverlay);
				});
		}
}
