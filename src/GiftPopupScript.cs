/*
 * Shows a gift offer and passes it on as bonus data. SetMessage copies the gift's coin and hammer
 * amounts into a CommonBonusPojo, and OK hides the popup, closes the host root and posts
 * AddBonusData.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonData;

public class GiftPopupScript : MonoBehaviour {

		public Button OkButton;
		public Text Message;
		/// <summary>
		/// This object is created once and overwritten by each SetMessage, so OK posts the values
		/// of the latest gift.
		/// </summary>
		private JsonUtils.CommonBonusPojo CommonBonusPojos=new JsonUtils.CommonBonusPojo();
	
		// Use this for initialization
		void Start () {
		
				OkButton.onClick.AddListener (() => {
						SoundManager.instance.StartAudioClickSound();
						gameObject.SetActive (false);
						this.PostNotification (ChoosePopScript.HideMainOverlay);
					this.PostNotification("AddBonusData", CommonBonusPojos);
						
				});
		
		}
	
		public void Show ()
		{
				gameObject.SetActive (true);
		}

	public void SetMessage (JsonUtils.GiftPojo data)
		{
		CommonBonusPojos.BonusCoins = data.OfferCoins;
		CommonBonusPojos.BonusHammer = data.OfferHammer;
		CommonBonusPojos.TotalCoins = data.TotalCoins;
		CommonBonusPojos.TotalHammer = data.TotalHammer;
		Message.text = data.OfferMessage;
		}	
}
