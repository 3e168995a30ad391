/*
 * Shows a one-button message. SetMessage sets the text and Show activates the popup, while OK
 * hides it and posts HideMainOverlay so the host root closes too.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinBigPopupScript : MonoBehaviour {

		public Button OkButton;
		public Text Message;
	
		// Use this for initialization
		void Start () {
		
				OkButton.onClick.AddListener (() => {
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
