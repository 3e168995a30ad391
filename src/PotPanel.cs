/*
 * Drives the pot panel's Animator for the show, chip-bounce and per-seat winner animations. After
 * a winner animation it returns the panel to the sibling index and position saved in Start. Start,
 * PlayWinnerAnim and WinnerAnimEnd share the cached Animator and the saved layout values. The two
 * start methods fetch the Animator themselves and set AnimationAsked, so they work even if they
 * run before Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using _11kasa_core.Scripts;
using _11kasa_core.Scripts.UI;
using AssemblyCSharp;
public class PotPanel : MonoBehaviour 
{
	public Image ChipsIconImage;
	public Image ChipsPotImage;
	public Text ChipsText;

	Animator PotAnimator;
	int SiblingIndex;
	Vector3 Position;
	bool Started;
	bool AnimationAsked;

	/// <summary>
	/// Saves the sibling index and position for WinnerAnimEnd and Reset to restore. The Animator
	/// starts disabled so the panel stays still until an animation is asked for, unless one was
	/// asked for before Start.
	/// </summary>
	void Start()
	{
		Started 		= true;
		SiblingIndex 	= gameObject.GetComponent<RectTransform>().GetSiblingIndex();
		PotAnimator  	= GetComponent<Animator>();
		PotAnimator.enabled	= AnimationAsked;
		Position 		= gameObject.transform.position;
	}

	/// <summary>
	/// Setting AnimationAsked here makes Start keep the Animator enabled if this call comes before
	/// Start.
	/// </summary>
	public void startShowPotAnimation()
	{
		Animator PotAnimator	= GetComponent<Animator>();
		AnimationAsked		= true;
		PotAnimator.enabled	= true;
		PotAnimator.Play("ShowPot State");
	}

	public void startChipsAnimation()
	{
		Animator PotAnimator	= GetComponent<Animator>();
		AnimationAsked		= true;
		PotAnimator.enabled	= true;
		PotAnimator.Play("ChipBounce State");
	}
	/// <summary>
	/// Uses the Animator cached in Start, so Start must have run first. The panel moves to sibling
	/// index 26 and the Animator is enabled for any value. Only seats 0 to 4 pick a state to play,
	/// so a value such as 5 plays nothing.
	/// </summary>
	public void PlayWinnerAnim(int LocalPosition){
		PotAnimator.enabled	= true;
		this.gameObject.GetComponent<RectTransform>().SetSiblingIndex (26);
		switch (LocalPosition) {
		case 0:
			PotAnimator.Play("Winner State0");
			break;
		case 1:
			PotAnimator.Play("Winner State1");
			break;
		case 2:
			PotAnimator.Play("Winner State2");
			break;
		case 3:
			PotAnimator.Play("Winner State3");
			break;
		case 4:
			PotAnimator.Play("Winner State4");
			break;
		}
	}

	public void HidePot()
	{
		this.gameObject.SetActive(false);
	}
	public void ShowPot()
	{
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// The Animator is disabled first so it stops driving the panel. Then the saved sibling index
	/// and position are restored, the three graphics get alpha 1, and the panel is hidden.
	/// </summary>
	public void WinnerAnimEnd()
	{
		VLog.d (("WinnerAnimEndEvent").Colored(Colors.cyan));
		PotAnimator.enabled	= false;

		this.gameObject.GetComponent<RectTransform>().SetSiblingIndex(SiblingIndex);
		this.gameObject.transform.position	= Position;
		ResetAlpha (ChipsIconImage);
		ResetAlpha (ChipsPotImage);
		ResetAlpha (ChipsText);


		Debug.Log("NJHGF____" + ChipsText);
		HidePot ();
	}	

	/// <summary>
	/// Checks Started because SiblingIndex and Position are only set in Start. Calling this earlier
	/// would move the panel to index 0 and the world origin.
	/// </summary>
	public void Reset()
	{
		if(Started)
		{
			this.gameObject.GetComponent<RectTransform>().SetSiblingIndex(SiblingIndex);
			this.gameObject.transform.position	= Position;
		}
	}
	/// <summary>
	/// Color is a struct, so the copy is changed and then written back. RGB stays the same and only
	/// alpha becomes 1.
	/// </summary>
	void ResetAlpha(Image Object){
		Color color = Object.color; 
		color.a	= 1;
		Object.color = color;
	}

	void ResetAlpha(Text Object){
		Color color = Object.color; 
		color.a	= 1;
		Object.color = color;
	}
}
