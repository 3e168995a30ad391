/*
 * Holds two optional callbacks, one for showing cards and one for the joker, set through the two
 * setters. ShowCards and ShowCardsJoker each invoke their callback only when it is set. Setting a
 * callback replaces the previous one rather than adding to it. AnimEnd does nothing.
 */
using UnityEngine;

public class ShowCardNoAnimation : MonoBehaviour
{
	public const string SHOW_CARD_NUMBERE = "ShowCardNumber";

	public delegate void ShowCardsDelegate();

	public delegate void ShowCardsJokerDelegate();

	public ShowCardNoAnimation.ShowCardsDelegate CardsDelegate;

	public ShowCardNoAnimation.ShowCardsJokerDelegate JokerDelegate;

	public void SetShowCardsDelegate(ShowCardNoAnimation.ShowCardsDelegate Delegate)
	{
		this.CardsDelegate = Delegate;
	}

	public void SetShowCardsJokerDelegate(ShowCardNoAnimation.ShowCardsJokerDelegate JokerDelegate)
	{
		this.JokerDelegate = JokerDelegate;
	}

	public void ShowCards()
	{
		if (this.CardsDelegate != null)
		{
			this.CardsDelegate();
		}
	}

	public void ShowCardsJoker()
	{
		if (this.JokerDelegate != null)
		{
			this.JokerDelegate();
		}
	}

	public void AnimEnd()
	{
	}
}
