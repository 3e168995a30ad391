/*
 * A two-state image toggle: each click flips the flag and swaps the sprite to match. Start and
 * Reset return it to unchecked with the off sprite.
 */
using UnityEngine;

public class ImageCheck : MonoBehaviour {
	public Sprite OffSprite, OnSprite;

	private bool Checked ;

	public bool ButtonChecked
	{
		get
		{
			return Checked;
		}

		// Setting the flag here does not change the sprite, so the image can disagree with the
		// state until the next click or Reset.
		set
		{
			Checked = value ;
		}
	}

	void Start () {
		Reset ();
	}


	/// <summary>
	/// Example: when checked, a click shows OffSprite and leaves it unchecked.
	/// </summary>
	public void CheckClicked(){
		if (Checked)
		{
			this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = OffSprite;
			Checked = false;
		}
		else
		{
			this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = OnSprite;
			Checked = true;
		}
	}

	public bool IsChecked(){
		return Checked;
	}

	public void Reset(){
		this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = OffSprite;
		Checked = false;
	}

	public void ToggleVisibility(bool Show){
		this.gameObject.SetActive (Show);
	}


	public bool GetVisibility(){
		return this.gameObject.GetActive();
	}
}
