/*
 * Dims or restores a player seat by tinting all eight assigned images together. Awake gathers them
 * into one list and sets the two colours, so ActiveState and DeActiveState work only after Awake
 * has run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DisabledState : MonoBehaviour {
	public Image DealerImage,NameScoreImage,UserImage,BackgroundImage,NamePlaceImage,Card1,Card2,Card3;

	private List<Image> PlayerImages = new List<Image>();
	private Color32 ActiveColor,DeActiveColor;
	void Awake () {
		PlayerImages.Add (BackgroundImage);
		PlayerImages.Add (NamePlaceImage);
		PlayerImages.Add (DealerImage);
		PlayerImages.Add (NameScoreImage);
		PlayerImages.Add (UserImage);
		PlayerImages.Add (Card1);
		PlayerImages.Add (Card2);
		PlayerImages.Add (Card3);

		ActiveColor = new Color32 (255,255,255,255);
		// 155 of 255 darkens each colour channel to about 61% while alpha stays fully opaque.
		DeActiveColor = new Color32 (155,155,155,255);
	}
	
	public void ActiveState(){
		foreach (Image im in PlayerImages) {
			im.color = ActiveColor;
		}
	}

	public void DeActiveState(){
		foreach (Image im in PlayerImages) {
			im.color = DeActiveColor;
		}
	}
}
