using UnityEngine;
using UnityEngine.UI;
using JsonData;

/// <summary>
/// Shows a bonus; OK closes it and posts AddBonusData with the bonus, as GiftPopupScript does.
/// </summary>
public class BonusPopupScript : MonoBehaviour {

		public Button OkButton;
		public Text Message;
		private JsonUtils.CommonBonusPojo CommonBonusPojos;

		void Start () {
				OkButton.onClick.AddListener (() => {
						SoundManager.instance.StartAudioClickSound();
						gameObject.SetActive (false);
						this.PostNotification (ChoosePopScript.HideMainOverlay);
						this.PostNotification ("AddBonusData", CommonBonusPojos);
				});
		}

		public void SetMessage (JsonUtils.CommonBonusPojo data)
		{
				CommonBonusPojos = data;
				Message.text = "You got " + data.BonusCoins + " Chips";
		}
}
