using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	/// <summary>
	/// One seat at the table: the player's name, chips and picture, the three cards, the turn's
	/// wave timer, the bet shown beside the seat and the seat's marks (dealer, packed, seen, winner).
	/// The local player's seat is a MyPlayerController. A DisabledState sits beside it.
	/// </summary>
	public class PlayerController : MonoBehaviour
	{
		public const string WAVE_ANIM_END = "PlayerController.WaveAnimEnd";
		public const string CARD_SEE_EVENT = "PlayerController.CardSeeEvent";

		public Text NameText;
		public Text ScoreText;
		public Image PlayerImage;
		public Image BackgroundImage;
		public Sprite DefaultPlayerSprite;
		public Sprite CardBackSprite;
		public GameObject CardsPanel;
		public Image Card1;
		public Image Card2;
		public Image Card3;
		public Image JokerImage;
		public Button SeeCardButton;
		public GameObject SeeCardsObject;
		public GameObject PackObject;
		public GameObject WaveView;
		public Image WaveImage;
		public GameObject ChaalAmountView;
		public Text ChaalModeText;
		public Text ChaalAmountText;
		public GameObject DealerImage;
		public GameObject WinnerTextImage;
		public GameObject WinnerWheal;
		public GameObject StarAnim;
		public GameObject ShowView;
		public GameObject HammerImage;
		public GameObject StateView;

		public int ChaalType = (int)AssemblyCSharp.ChaalType.Blind;
		public decimal PreviousChaal = -1;
		public int PlayerType;
		public bool IsBot;
		public int GlobalPosition = -1;
		public int LocalPosition;
		public int PhotonID = -1;
		public long Hammers;
		public Card[] Cards;
		public bool CardShowRunning;
		public PlayerDataModel PlayerData;

		decimal Score;
		Vector3 ChaalViewPosition;

		public virtual void Start()
		{
			ChaalViewPosition = ChaalAmountView.transform.position;
		}

		public void SetData(PlayerDataModel Data)
		{
			PlayerData = Data;
			NameText.text = Data.UserName;
			SetScore(Convert.ToDecimal(Data.Score));
			Hammers = Convert.ToInt64(Data.Hammer);
			StartCoroutine(CommonUtils.SetImageFromURL(this, Data.ProfilePicUrl, PlayerImage));
		}

		public decimal GetScore()
		{
			return Score;
		}

		public virtual void SetScore(decimal Score)
		{
			this.Score = Score;
			ScoreText.text = CommonUtils.getCoinsInWord(Score);
		}

		public virtual void SetHammers(long Hammers)
		{
			this.Hammers = Hammers;
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void ShowPlayerScore()
		{
			ScoreText.gameObject.SetActive(true);
		}

		public void HidePlayerScore()
		{
			ScoreText.gameObject.SetActive(false);
		}

		public void ResetPlayerImage()
		{
			PlayerImage.sprite = DefaultPlayerSprite;
		}

		public void ResetBackgroundImage()
		{
			BackgroundImage.color = Color.white;
		}

		// Turn timer

		public void ShowWaveView()
		{
			BackgroundImage.color = Color.yellow;
			WaveView.SetActive(true);
		}

		public void HideWaveView()
		{
			WaveView.SetActive(false);
		}

		/// <summary>
		/// Empties the wave over the turn's time, warns in the last five seconds and posts
		/// WAVE_ANIM_END when the time is up.
		/// </summary>
		public IEnumerator RunWaveAnim(float TurnTime)
		{
			float StartTime = Time.time;
			bool Warned = false;
			while (Time.time - StartTime < TurnTime)
			{
				float Left = TurnTime - (Time.time - StartTime);
				WaveImage.fillAmount = Left / TurnTime;
				if (!Warned && Left <= 5)
				{
					Warned = true;
					Vibrate();
					TimeRunningOut();
				}
				yield return null;
			}
			WaveImage.fillAmount = 0;
			this.PostNotification(WAVE_ANIM_END);
		}

		public virtual void Vibrate()
		{
		}

		public virtual void TimeRunningOut()
		{
		}

		// Bet beside the seat

		public void ShowChaalAmountView(decimal ChaalValue, int ChaalType)
		{
			ChaalAmountView.SetActive(true);
			ChaalModeText.text = ChaalType == (int)AssemblyCSharp.ChaalType.Blind ? "Blind" : "Chaal";
			ChaalAmountText.text = CommonUtils.getCoinsInWord(ChaalValue);
		}

		public void HideChaalAmountView()
		{
			ChaalAmountView.SetActive(false);
		}

		/// <summary>
		/// Moves the bet from the seat into the pot in half a second, then puts the view back.
		/// </summary>
		public IEnumerator MoveChaalView(decimal ChaalValue)
		{
			Vector3 Target = TableController.instance.PotPanel.transform.position;
			float StartTime = Time.time;
			while (Time.time - StartTime < 0.5f)
			{
				ChaalAmountView.transform.position = Vector3.Lerp(ChaalViewPosition, Target, (Time.time - StartTime) / 0.5f);
				yield return null;
			}
			ChaalAmountView.transform.position = ChaalViewPosition;
			HideChaalAmountView();
		}

		// Cards

		public void ShowCardsPanel()
		{
			CardsPanel.SetActive(true);
		}

		public void HideCardsPanel()
		{
			CardsPanel.SetActive(false);
		}

		public void ResetCardImages()
		{
			Card1.sprite = CardBackSprite;
			Card2.sprite = CardBackSprite;
			Card3.sprite = CardBackSprite;
			JokerImage.gameObject.SetActive(false);
		}

		public void ResetCardAnimator()
		{
			CardsPanel.transform.localScale = Vector3.one;
			HidePackObject();
		}

		/// <summary>
		/// Turns the cards face up: sprites "cards/&lt;type&gt;_&lt;number&gt;".
		/// </summary>
		public void StartSeeCardAnimation()
		{
			Image[] Images = { Card1, Card2, Card3 };
			for (int i = 0; i < Images.Length && Cards != null && i < Cards.Length; i++)
			{
				Images[i].sprite = Resources.Load<Sprite>("cards/" + Cards[i].cardType + "_" + Cards[i].cardNumber);
			}
			CardShowRunning = false;
		}

		public void StartSeeCardJokerAnimation()
		{
			StartSeeCardAnimation();
		}

		/// <summary>
		/// On a Joker table the joker mark shows over the seen cards.
		/// </summary>
		public void SetJokerImage()
		{
			JokerImage.gameObject.SetActive(GameController.Instance.TypeOfGame == GameType.JOKER_TABLE);
		}

		/// <summary>
		/// Another seat saw its cards: it plays seen from now on.
		/// </summary>
		public virtual void SeeCard()
		{
			ChaalType = (int)AssemblyCSharp.ChaalType.Chaal;
			ShowSeeCardsobject();
		}

		public virtual void SeeCardJoker()
		{
			SeeCard();
		}

		public void ShowSeeCardsButton()
		{
			SeeCardButton.gameObject.SetActive(true);
		}

		public void HideSeeCardsButton()
		{
			SeeCardButton.gameObject.SetActive(false);
		}

		public void ShowSeeCardsobject()
		{
			SeeCardsObject.SetActive(true);
		}

		public void HideSeeCardsobject()
		{
			SeeCardsObject.SetActive(false);
		}

		// Pack

		public void ShowPackObject()
		{
			PackObject.SetActive(true);
		}

		public void HidePackObject()
		{
			PackObject.SetActive(false);
		}

		public void StartPackCardAnimation()
		{
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(PackCardAnim());
			}
		}

		IEnumerator PackCardAnim()
		{
			for (float Scale = 1f; Scale > 0.5f; Scale -= 0.1f)
			{
				CardsPanel.transform.localScale = new Vector3(Scale, Scale, 1f);
				yield return null;
			}
		}

		// Marks

		public void SetDealer(bool IsDealer)
		{
			DealerImage.SetActive(IsDealer);
		}

		public void HideState()
		{
			StateView.SetActive(false);
		}

		public void HideHammer()
		{
			HammerImage.SetActive(false);
		}

		public void ShowWinnerTextImage()
		{
			WinnerTextImage.SetActive(true);
		}

		public void HideWinnerTextImage()
		{
			WinnerTextImage.SetActive(false);
		}

		public void ShowWinnerWheal()
		{
			WinnerWheal.SetActive(true);
		}

		public void HideWinnerWheal()
		{
			WinnerWheal.SetActive(false);
		}

		public void ShowStarAnim()
		{
			StarAnim.SetActive(true);
		}

		public void HideStarAnim()
		{
			StarAnim.SetActive(false);
		}

		public void HideShowView()
		{
			ShowView.SetActive(false);
		}

		/// <summary>
		/// Show between two seats: both show views light up for a second.
		/// </summary>
		public IEnumerator ShowViewAnim(GameObject TargetShowView)
		{
			ShowView.SetActive(true);
			TargetShowView.SetActive(true);
			yield return new WaitForSeconds(1f);
		}
	}
}
