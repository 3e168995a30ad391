/*
 * Drives the table screen of a card game. It shows and hides the footer controls, chat bubbles,
 * limit panel, side-show dialogs, invite panel and pot, and it turns clicks on those controls into
 * named notifications for other code. Button listeners are wired once in init, which Awake calls,
 * and they read shared state such as CurrentChaalAmount and the auto-action checkboxes. The chaal
 * stepper keeps min, max and current amounts set by ShowChaalAmountView, and the plus and minus
 * listeners move the current amount between those bounds. The pot label follows TableChipsValue,
 * which SetPotChipsValue, AnimateTextSet and Reset write, and several coroutines animate the pot,
 * rings and hammer frame by frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace AssemblyCSharp
{
    /// <summary>
    /// MonoBehaviour holding inspector-assigned references to the table UI. Its public Show/Hide
    /// methods toggle active state and its Enable/Disable methods toggle interactable state, while
    /// clicks travel back out as notifications.
    /// </summary>
    public class TableController : MonoBehaviour
    {

        // TableController instance
        public static TableController instance;

        /// <summary>
        /// Notification names. The TableController.* names are posted through PostNotification by
        /// the listeners in init and by SideShowProgressTo, and CHAAL_BUTTON_CLICK carries the
        /// chosen amount as a string.
        /// </summary>
        public const String EXIT_LOBBY = "MenuPopup.Exit_Lobby";
        public const String CHAAL_BUTTON_CLICK = "TableController.ChaalButtonClick";
        public const String PACK_BUTTON_CLICK = "TableController.PackButtonClick";
        public const String SHOW_BUTTON_CLICK = "TableController.ShowButtonClick";
        public const String SIDE_SHOW_ACCEPT = "TableController.SideShowAccept";
        public const String SIDE_SHOW_REJECT = "TableController.SideshowReject";
        public const String SIDE_SHOW_TIME_UP = "TableController.SideShowTimeUp";
        public const String HAMMER_CLICK = "TableController.HammerClick";

        /// <summary>
        /// Pot label, written from values formatted by CommonUtils.getCoinsInWord, except in Reset,
        /// which writes "0" directly, and in AnimateTextSet, which shows intermediate totals.
        /// </summary>
        public Text TableChips;


        // Table Chips value
        decimal TableChipsValue;

        /// <summary>
        /// Chat bubbles for local seat positions 0 to 4. ShowMessage picks one by position and
        /// HideChatViews hides all five.
        /// </summary>
        public ChatView ChatView0;

        public ChatView ChatView1;

        public ChatView ChatView2;

        public ChatView ChatView3;

        public ChatView ChatView4;

        /// <summary>
        /// Container of the turn controls. ShowFooterview activates it but hides the chat, pack,
        /// chaal, amount and show buttons and the limit panel inside it, so those must be shown
        /// individually afterwards.
        /// </summary>
        public GameObject FooterView;

        public TeenPattiGame Game;

        // View containing Game limit values
        public GameObject GameLimitView;

        // Max Blind limit text
        public Text MaxBlindText;

        // Max chaal limit text
        public Text MaxChaalText;

        // Boot amount text
        public Text BootAmountText;

        // Max pot text
        public Text MaxPotText;

        // Pack button 
        public Button PackButton;

        // Chaal Button
        public Button ChaalButton;

        // Chaal button text
        public Text ChaalButtonText;

        // Chaal amount view
        public GameObject ChaalAmountView;

        // Chaal amount plus button
        public Button PlusAmountButton;

        // Chaak amount minus button
        public Button MinusAmountButton;

        // Chaal amount text
        public Text ChaalAmountText;

        // Show Button
        public Button ShowButton;

        /// <summary>
        /// Label switched between "Show" and "Side Show" by ShowShowButton.
        /// </summary>
        public Text ShowButtonText;

        // Auto checkboxs
        public ImageCheck ImageCheckChaal;

        /// <summary>
        /// Pack checkbox. While it is visible, the pack button's listener toggles it instead of
        /// posting a pack click, and it is never left ticked together with the chaal checkbox by
        /// those listeners.
        /// </summary>
        public ImageCheck ImageCheckPack;

        /// <summary>
        /// Show checkbox. While it is visible, the show button toggles it instead of posting
        /// SHOW_BUTTON_CLICK.
        /// </summary>
        public ImageCheck ImageCheckShow;

        /// <summary>
        /// Image whose sprite SetHukumCardImage loads from Resources by card number.
        /// </summary>
        public Image HukumCard;

        // Chat Button
        public Button ChatButton;

        // Next game wait message for guest
        public GameObject NextGameWaitMessageGuest;

        // Side show to views
        public GameObject SideShowToView;

        /// <summary>
        /// Accept and reject buttons of the side-show request dialog. Both play the same sound
        /// before posting their notification.
        /// </summary>
        public Button SideAccept;

        public Button SideShowReject;

        /// <summary>
        /// Filled image that SideShowProgressTo advances in ten one-second steps.
        /// </summary>
        public Image SideShowToProgress;

        // Side show from view
        public GameObject SideShowFromView;

        /// <summary>
        /// Filled by SideShowProgressFrom with the same timing, but no notification follows.
        /// </summary>
        public Image SideShowFromProgress;

        // Hammer Image
        public Button HammerViewButton;

        // Hammer count
        public Text HammerCountText;

        // Pot panel image
        public PotPanel PotPanel;

        // Anim pot panel
        public GameObject AnimPotPanel;

        // Invite panel
        public GameObject InvitePanel;

        // Invite number text
        public Text InviteNumberText;

        // Invite number button
        public Button InviteButton;

        // Next game message
        public GameObject NextGameMessage;

        // Side show ring
        public GameObject SideShowRingPrefab;

        /// <summary>
        /// GameObject whose Text component ShowGameMode writes. It shares its name with the
        /// GameType enum, so ShowGameMode names the enum cases by their full AssemblyCSharp path.
        /// </summary>
        public GameObject GameType;



        /// <summary>
        /// Full-colour and grey sprites swapped onto the plus and minus buttons. The grey sprite
        /// goes with MaxClickDisable or MinClickDisable being true, which makes that button's click
        /// do nothing.
        /// </summary>
        public Sprite PlusSprite;

        public Sprite MinusSprite;

        public Sprite PlusSpriteGrey;

        public Sprite MinusSpriteGrey;

        public string ammt = string.Empty;


        /// <summary>
        /// Upper bound of the chaal stepper, set by ShowChaalAmountView. The plus listener caps
        /// doubling at this value.
        /// </summary>
        decimal MaxChaalAmount;

        /// <summary>
        /// Lower bound of the stepper. The minus button greys out when the current amount equals
        /// it.
        /// </summary>
        decimal MinChaalAmount;

        /// <summary>
        /// Amount posted with CHAAL_BUTTON_CLICK. ShowChaalAmountView sets it, the stepper doubles
        /// or halves it, Reset zeroes it, and GetCurrentChaal reads it.
        /// </summary>
        decimal CurrentChaalAmount;

        /// <summary>
        /// Three ring objects created in Awake and reused by ShowRings, HideRings, AllRings and
        /// DiagonalYelloTranslate. DiagonalYelloTranslate indexes slots 0 to 2 directly, so it
        /// depends on this length being 3.
        /// </summary>
        GameObject[] Rings = new GameObject[3];

        /// <summary>
        /// Starts true, so the plus listener does nothing until ShowChaalAmountView sets the
        /// bounds.
        /// </summary>
        bool MaxClickDisable = true;

        /// <summary>
        /// Amount cut off when the last doubling hit MaxChaalAmount, so the next minus click can
        /// return to the exact earlier value. For example, 40 doubled against a max of 50 stores
        /// 10, and minus then gives 50 - 10 = 40 rather than 25.
        /// </summary>
        decimal ChaalDiffrence;

        // Is min button disable triggered
        bool MinClickDisable;

        /// <summary>
        /// Share helper that InviteForPrivateTable uses to send a screenshot with the invite text.
        /// </summary>
        public NativeShare nativeShare;


        /// <summary>
        /// Sets the static instance, wires the listeners, then creates the rings. The rings come
        /// from SideShowRingPrefab with no parent, and RingAnim or moveBorderDiagonal reparent them
        /// when they run. A second TableController waking up would replace instance.
        /// </summary>
        void Awake()
        {
            instance = this;
            init();

            for (int i = 0; i < Rings.Length; i++)
            {
                Rings[i] = Instantiate(SideShowRingPrefab);
            }
        }



        /// <summary>
        /// Only toggles active state, so the rings appear wherever the last animation left them.
        /// </summary>
        public void ShowRings()
        {
            for (int i = 0; i < Rings.Length; i++)
            {
                Rings[i].SetActive(true);
            }
        }

        public void HideRings()
        {
            for (int i = 0; i < Rings.Length; i++)
            {
                Rings[i].SetActive(false);
            }
        }


        public void HideHukumCard()
        {
            HukumCard.gameObject.SetActive(false);
        }

        public void ShowHukumCard()
        {
            HukumCard.gameObject.SetActive(true);
        }

        /// <summary>
        /// For example, 12 loads "cards/12" from a Resources folder. Resources.Load returns null
        /// when no sprite exists at that path, which leaves the image with no sprite.
        /// </summary>
        public void SetHukumCardImage(int CardNumber)
        {
            HukumCard.sprite = Resources.Load<Sprite>("cards/"+CardNumber);
        }

        public void ShowProgress()
        {
        }

        public void HideProgress()
        {
        }

        /// <summary>
        /// Loads the scene by the name "choose_scene", so a scene with that name must be in the
        /// build settings.
        /// </summary>
        public void LoadGameMenuScene()
        {
            SceneManager.LoadScene("choose_scene");
        }

        /// <summary>
        /// Clears the chaal amount and the pot value and label, then removes the per-seat
        /// turn-state components.
        /// </summary>
        public void Reset()
        {
            print("<color=red>Reset Called</color>");
            ChaalAmountText.text = "0";
            CurrentChaalAmount = 0;
            TableChips.text = "0";
            TableChipsValue = 0;
            ResetComponents();
        }

        /// <summary>
        /// Destroys any Player1TurnState to Player4TurnState components found on this same
        /// GameObject and skips missing ones. Destroy takes effect at the end of the frame, so code
        /// later in the same frame can still find them.
        /// </summary>
        public void ResetComponents()
        {
            Player1TurnState Player1State = gameObject.GetComponent<Player1TurnState>();
            if (Player1State != null)
            {
                Destroy(Player1State);
            }

            Player2TurnState Player2State = gameObject.GetComponent<Player2TurnState>();
            if (Player2State != null)
            {
                Destroy(Player2State);
            }


            Player3TurnState Player3State = gameObject.GetComponent<Player3TurnState>();
            if (Player3State != null)
            {
                Destroy(Player3State);
            }


            Player4TurnState Player4State = gameObject.GetComponent<Player4TurnState>();
            if (Player4State != null)
            {
                Destroy(Player4State);
            }

        }

        /// <summary>
        /// Returns the stepper's current amount, which after a plus click may be MaxChaalAmount
        /// rather than a doubled value.
        /// </summary>
        public decimal GetCurrentChaal()
        {
            return CurrentChaalAmount;
        }

        /* *******************************  Actions On GUI ********************************** */

        // Footer

        public void ShowFooterview()
        {
            FooterView.SetActive(true);
            HideChatButton();
			HidePackButton();
			HideGameLimitView ();
			HideChaalButton ();
			HideChaalAmountView ();
			HideShowButton ();
        }

        public void HideFooterView()
        {
            FooterView.SetActive(false);
        }

        // Chat View

        public void HideChatViews()
        {
            ChatView0.Hide();
            ChatView1.Hide();
            ChatView2.Hide();
            ChatView3.Hide();
            ChatView4.Hide();
        }

        /// <summary>
        /// Chooses the bubble by local seat 0 to 4. Any other position shows nothing.
        /// </summary>
        public void ShowMessage(Int32 LocalPosition, String Message)
        {

            switch (LocalPosition)
            {
                case 0:
                    ChatView0.Show(Message);
                    break;
                case 1:
                    ChatView1.Show(Message);
                    break;
                case 2:
                    ChatView2.Show(Message);
                    break;
                case 3:
                    ChatView3.Show(Message);
                    break;
                case 4:
                    ChatView4.Show(Message);
                    break;
            }
        }

        // Game limit View 

        public void ShowGameLimitView(decimal MaxBlindLimit, decimal MaxChaalLimit, Int64 BootAmount, decimal MaxPot)
        {
            // A value of -1 for MaxChaalLimit or MaxPot is shown as "No limit". MaxBlindLimit and
            // BootAmount have no such check and are always formatted as amounts.
            GameLimitView.SetActive(true);

            if (MaxChaalLimit == -1)
            {
                MaxChaalText.text = "No limit";
            }
            else
            {
                MaxChaalText.text = CommonUtils.getCoinsInWord(MaxChaalLimit);
            }
            if (MaxPot == -1)
            {
                MaxPotText.text = "No limit";
            }
            else
            {
                MaxPotText.text = CommonUtils.getCoinsInWord(MaxPot);
            }


            MaxBlindText.text = CommonUtils.getCoinsInWord(MaxBlindLimit);
            BootAmountText.text = CommonUtils.getCoinsInWord(BootAmount);
        }

        public void HideGameLimitView()
        {
            GameLimitView.SetActive(false);
        }

        // Chaal Button

        public void SetChaalButtonText(String Message)
        {
            // Setting the label to exactly "Blind" also hides the show button. Any other text
            // leaves the show button's visibility alone.
            ChaalButtonText.text = Message;
            if (Message == "Blind")
            {
                HideShowButton();
            }
        }

        public void ShowChaalButton()
        {
            ChaalButton.gameObject.SetActive(true);
        }

        public void HideChaalButton()
        {
            ChaalButton.gameObject.SetActive(false);
        }

        // Pack button

        public void ShowPackButton()
        {
            PackButton.gameObject.SetActive(true);
        }

        public void HidePackButton()
        {
            PackButton.gameObject.SetActive(false);
        }

        // Chat Button

        public void ShowChatButton()
        {
            ChatButton.gameObject.SetActive(true);
        }

        public void HideChatButton()
        {
            ChatButton.gameObject.SetActive(false);
        }

        // Chaal Button

        public void DisableChaalButton()
        {
            // The Disable/Enable pairs only change interactable, so the button stays visible but
            // cannot be clicked. The Show/Hide pairs change active state instead.
            ChaalButton.interactable = false;
        }

        public void EnableChaalButton()
        {
            ChaalButton.interactable = true;
        }


        // Show Button

        public void DisableShowButton()
        {
            ShowButton.interactable = false;
        }

        public void EnableShowButton()
        {
            // Besides making the button clickable, this activates it with the "Side Show" label. A
            // plain "Show" label needs ShowShowButton(false) afterwards.
            ShowButton.interactable = true;
            print("<color>3</color>");
            ShowShowButton(true);
        }

        // Hammer button

        public void DisableHammer()
        {
            HammerViewButton.interactable = false;
        }

        public void EnableHammer()
        {
            HammerViewButton.interactable = true;
        }

        // Show Button

        public void ShowShowButton(bool SideShow)
        {
            // True gives "Side Show" and false gives "Show". The button is activated either way.
            if (SideShow)
            {
                ShowButtonText.text = "Side Show";
            }
            else
            {
                ShowButtonText.text = "Show";
            }
            ShowButton.gameObject.SetActive(true);

        }

        public void HideShowButton()
        {
            ShowButton.gameObject.SetActive(false);
        }

        // Chaal amount View

        public void ShowChaalAmountView(decimal MaxChal, decimal MinChaal, decimal CurrentChaal)
        {
            // Stores the bounds the plus and minus listeners use. Clearing ChaalDiffrence makes
            // the next minus click halve the amount instead of undoing an earlier capped doubling.
            MaxChaalAmount = MaxChal;
            MinChaalAmount = MinChaal;
            CurrentChaalAmount = CurrentChaal;
            ChaalDiffrence = 0;


            // When the current amount already sits at a bound, that side's button turns grey and
            // its click is ignored. With min 10, max 80 and current 10, only minus greys out; if
            // min equals max, both do.
            if (MinChaal == CurrentChaal)
            {
                Debug.Log(" Min curreent chaal" + CurrentChaal);
                MinusAmountButton.GetComponent<Image>().sprite = MinusSpriteGrey;
                MinClickDisable = true;
            }
            else
            {
                MinusAmountButton.GetComponent<Image>().sprite = MinusSprite;
                MinClickDisable = false;
            }


            if (MaxChal == CurrentChaal)
            {
                Debug.Log(" Max curreent chaal" + CurrentChaal);
                PlusAmountButton.GetComponent<Image>().sprite = PlusSpriteGrey;
                MaxClickDisable = true;
            }
            else
            {
                PlusAmountButton.GetComponent<Image>().sprite = PlusSprite;
                MaxClickDisable = false;
            }

            ChaalAmountText.text = CommonUtils.getCoinsInWord(CurrentChaalAmount);

            ChaalAmountView.gameObject.SetActive(true);
        }

        /// <summary>
        /// Greys and disables both buttons without touching the stored amounts or label, so the
        /// view shows the last amount as fixed.
        /// </summary>
        public void ShowChaalAmountView()
        {

            MinusAmountButton.GetComponent<Image>().sprite = MinusSpriteGrey;
            MinClickDisable = true;


            PlusAmountButton.GetComponent<Image>().sprite = PlusSpriteGrey;
            MaxClickDisable = true;

            ChaalAmountView.gameObject.SetActive(true);
        }

        public void HideChaalAmountView()
        {
            ChaalAmountView.gameObject.SetActive(false);
        }

        // Hammer count view

        public void ShowHammerView()
        {
            HammerViewButton.gameObject.SetActive(true);
        }

        public void HideHammerView()
        {
            HammerViewButton.gameObject.SetActive(false);
        }

        public void SetHammersValue(Int64 HammerCount)
        {
            // Converts the count to text by string concatenation, with no coin formatting.
            HammerCountText.text = HammerCount + "";
        }


        /* *******************************  Time Over Actions ********************************** */


        // Resets active checkboxes while passing turn to next
        public void ResetCheckboxs()
        {
            // Clears the checked state of all three checkboxes without changing their visibility.
            ImageCheckChaal.Reset();
            ImageCheckPack.Reset();
            ImageCheckShow.Reset();
        }

        // Shows pack and chaal checkboxes
        public void EnablePackChaalCheckbox()
        {
            // Clears before showing, so each new choice starts unticked.
            ImageCheckChaal.Reset();
            ImageCheckPack.Reset();
            ImageCheckChaal.ToggleVisibility(true);
            ImageCheckPack.ToggleVisibility(true);
        }

        // Hides pack and blind checkboxes when showing
        public void DisablePackChaalCheckbox()
        {
            ImageCheckChaal.ToggleVisibility(false);
            ImageCheckPack.ToggleVisibility(false);
        }

        // Shows Show checkboxes
        public void EnableShowCheckbox()
        {
            ImageCheckShow.Reset();
            ImageCheckShow.ToggleVisibility(true);
        }

        public void DisableShowCheckbox()
        {
            ImageCheckShow.ToggleVisibility(false);
        }

        // Autochaal check ( If auto chal show chal )
        public bool IsAutoChaal()
        {
            // Reports whether the chaal checkbox is ticked. The chaal button listener ticks it
            // while the checkbox is visible.
            return ImageCheckChaal.IsChecked();
        }

        // Auto Pack Check ( If Auto Pack show pack )
        public bool IsAutoPack()
        {
            return ImageCheckPack.IsChecked();
        }

        // Auto Show Check
        public bool IsAutoShow()
        {
            return ImageCheckShow.IsChecked();
        }


        // shows side show to unsen
        public void ShowSideShowTo()
        {
            Debug.Log("Show To Player");
            SideShowToView.SetActive(true);
        }

        public void HideSideShowTo()
        {
            SideShowToView.SetActive(false);
        }

        // shows side show from
        public void ShowSideshowFrom()
        {
            Debug.Log("Show Fromm Player");
            SideShowFromView.SetActive(true);
        }
        public void HideSideShowFrom()
        {
            SideShowFromView.SetActive(false);
        }

        // Show wait message

        public void ShowNextGameGuestMessage()
        {
            NextGameWaitMessageGuest.SetActive(true);
        }

        public void HideNextGameGuestMessage()
        {
            NextGameWaitMessageGuest.SetActive(false);
        }

        public void ShowGameMode()
        {
            // Reads the table type from GameController.Instance and writes its label. A type not
            // listed in the switch leaves the previous text in place.
            GameType gameType = GameController.Instance.TypeOfGame;

            Text gameModeType = this.GameType.GetComponent<Text>();
            switch (gameType)
            {
                case AssemblyCSharp.GameType.NORMAL_TABLE:
                    gameModeType.text = "Normal";
                    break;
                case AssemblyCSharp.GameType.OPEN_TABLE:
                    gameModeType.text = "Open";
                    break;
                case AssemblyCSharp.GameType.JOKER_TABLE:
                    gameModeType.text = "Joker";
                    break;
                case AssemblyCSharp.GameType.MUFLIS_TABLE:
                    gameModeType.text = "Muflis";
                    break;
                case AssemblyCSharp.GameType.AK47_TABLE:
                    gameModeType.text = "AK47";
                    break;
                case AssemblyCSharp.GameType.HUKUM:
                    gameModeType.text = "Hukum";
                    break;
            }
        }

        public void ShowNextGameMessage()
        {
            NextGameMessage.SetActive(true);
        }

        public void HideNextGameMessage()
        {
            NextGameMessage.SetActive(false);
        }

        public void SetWaitMessage(String message)
        {
            // Writes into NextGameMessage's Text, which changes what ShowNextGameMessage displays.
            NextGameMessage.GetComponent<Text>().text = message;
        }

        // Shows side show progress when view active
        public IEnumerator SideShowProgressTo()
        {
            // Runs 11 steps with i from 0 to 10, filling 0.0, 0.1 … 1.0 and waiting one second
            // after each. The notification therefore fires about 11 seconds after start, and
            // stopping the coroutine earlier means SIDE_SHOW_TIME_UP is never posted.
            for (Int32 i = 0; i <= 10; i++)
            {
                SideShowToProgress.fillAmount = i / 10f;
                yield return new WaitForSeconds(1);
            }
            this.PostNotification(SIDE_SHOW_TIME_UP);
        }

        /// <summary>
        /// Same timing as SideShowProgressTo, but it ends without posting anything.
        /// </summary>
        public IEnumerator SideShowProgressFrom()
        {
            for (Int32 i = 0; i <= 10; i++)
            {
                SideShowFromProgress.fillAmount = i / 10f;
                yield return new WaitForSeconds(1);
            }

        }

        /// <summary>
        /// Updates the pot only when the value is at least 150000, or when PotShownMark is non-zero
        /// from an earlier call. When PotShownMark is 0 and the value is below 150000, the call changes
        /// nothing.
        /// </summary>
        public void SetPotChipsValue(String Chips)
        {
            // Each branch parses Chips with Convert.ToDecimal, which throws on text that is not a
            // number and returns 0 for null.
            if (Convert.ToDecimal(Chips) >= 150000)
            {
                print("<color=red>Table Check11  :: </color>" + Chips);
                TableChips.text = CommonUtils.getCoinsInWord(Convert.ToDecimal(Chips));
                TableChipsValue = Convert.ToDecimal(Chips);
                // Sets PotShownMark to 12800 so later calls below 150000 take the branch below.
                PotShownMark = 12800;
            }
            else if (PotShownMark >= 12800)
            {
                print("<color=red>Table Check11  :: </color>" + Chips);
                TableChips.text = CommonUtils.getCoinsInWord(Convert.ToDecimal(Chips));
                TableChipsValue = Convert.ToDecimal(Chips);

            }
            else if (PotShownMark != 0)
            {
                print("<color=red>Table Check 50  :: </color>" + Chips);
                TableChips.text = CommonUtils.getCoinsInWord(Convert.ToDecimal(Chips));
                TableChipsValue = Convert.ToDecimal(Chips);
            }

        }
        /// <summary>
        /// Starts at 0 and is written only by SetPotChipsValue.
        /// </summary>
        int PotShownMark;

        public void ShowAnimPot()
        {
            AnimPotPanel.SetActive(true);
        }

        public void HideAnimPot()
        {
            AnimPotPanel.SetActive(false);
        }

        /// <summary>
        /// Hides the real pot, then moves a copy showing TableChipsValue from the pot's position
        /// toward Dest at 1000 units per second, and hides the copy on arrival. This coroutine does
        /// not show the real pot again.
        /// </summary>
        public IEnumerator AnimatePot(Vector3 Dest)
        {
            ShowAnimPot();
            PotPanel.HidePot();
            AnimPotPanel.transform.position = PotPanel.gameObject.transform.position;
            AnimPotPanel.GetComponent<PotPanelPlaceholder>().setPotValue(CommonUtils.getCoinsInWord(TableChipsValue));
            while (true)
            {
                AnimPotPanel.transform.position = Vector3.MoveTowards(AnimPotPanel.transform.position, Dest, Time.deltaTime * 1000f);
				yield return null;
				// Arrival is checked on x and y only, within 2 units, after the frame's yield. z
				// is ignored until the final snap to Dest.
				if(Math.Abs(AnimPotPanel.transform.position.x-Dest.x)<= 2)
				{
					if(Math.Abs(AnimPotPanel.transform.position.y-Dest.y)<=2)
					{
						AnimPotPanel.transform.position = Dest ;
						break;
					}
				}
            }
            HideAnimPot();
        }


        /// <summary>
        /// Counts the pot label up over several frames, then settles on TableChipsValue + AddValue,
        /// capped by the room's "PotValue" property when UpdateFromProperty is true.
        /// </summary>
        public IEnumerator AnimateTextSet(decimal AddValue, bool UpdateFromProperty = true)
        {
            decimal Total = TableChipsValue;
            // For AddValue 80 the step is 10, and i runs 1, 11, … 71, so eight frames each add 10.
            // Values of 8 or more take eight frames and smaller ones take fewer, for example five
            // frames for 2. Values below 1, including 0, skip the loop entirely.
            decimal incrementValue = (AddValue / 8);
            // Animating pot
            for (decimal i = 1; i <= AddValue; i += incrementValue)
            {
                Total += incrementValue;
                TableChips.text = CommonUtils.getCoinsInWord(Total);
                yield return null;
            }

            // Recomputed from the start value, so the stepped additions cannot leave the final
            // total off by a fraction.
            Total = TableChipsValue + AddValue;

            if (UpdateFromProperty)
            {
                // The property is cast to String and then parsed, so it must be stored as a
                // numeric string.
                decimal PotValue = Convert.ToDecimal((String)PhotonNetwork.room.customProperties["PotValue"]);
                // Checking for invalid and uncessory update from serever
                if (Total > PotValue)
                {
                    Total = PotValue;
                }
            }

            // From here on, the pot label and TableChipsValue agree. The chips animation and coin
            // sound play after that.
            TableChipsValue = Total;
            TableChips.text = CommonUtils.getCoinsInWord(Total);
            PotPanel.startChipsAnimation();
            SoundManager.instance.StartAudioTurnCoinSound();
        }


        /// <summary>
        /// Each pass starts the three rings 0.1 seconds apart and waits for the last one to finish.
        /// With Infinite false it stops after Count passes (default 2); otherwise it loops until
        /// the coroutine is stopped.
        /// </summary>
        public IEnumerator AllRings(GameObject SourceRing, GameObject TargetRing, bool Infinite = true, Int32 Count = 2)
        {
            Int32 CurrentCount = 1;
            while (true)
            {
                for (Int32 i = 0; i < Rings.Length; i++)
                {
                    if (i == (Rings.Length - 1))
                    {
                        // Only the last ring is awaited. The earlier rings run concurrently and,
                        // having started earlier with the same duration, have normally finished by
                        // then.
                        yield return StartCoroutine(RingAnim(Rings[i], SourceRing, TargetRing));
                    }
                    else
                    {
                        StartCoroutine(RingAnim(Rings[i], SourceRing, TargetRing));
                    }

                    yield return new WaitForSeconds(0.1f);
                }
                if (!Infinite && CurrentCount == Count)
                {
                    break;
                }
                CurrentCount++;
                yield return null;

            }
        }

        /// <summary>
        /// Copies parent, scale and rotation from SourceRing, then lerps by elapsed seconds, so the
        /// trip takes about one second.
        /// </summary>
        IEnumerator RingAnim(GameObject Object, GameObject SourceRing, GameObject TargetRing)
        {
            Vector3 Source3 = SourceRing.transform.position;
            Vector3 Target3 = TargetRing.transform.position;
            Object.transform.position = SourceRing.transform.position;
            Object.transform.parent = SourceRing.transform.parent;
            Object.transform.localScale = SourceRing.transform.localScale;
            Object.transform.localRotation = SourceRing.transform.localRotation;
            float startTime = Time.time;
            while (true)
            {
                float t = Time.time - startTime;
                Object.transform.position = Vector3.Lerp(Source3, Target3, t);
                // Vector3.Lerp clamps t at 1, so once a frame passes one second the position
                // equals Target3 and the first test ends the loop. The rounding test ends it
                // slightly earlier, once t rounds to 1.0.
                Double TimeValue = Math.Round(t, 1);
                if (Object.transform.position == Target3 || TimeValue.Equals(1))
                {
                    Object.transform.position = Target3;
                    break;
                }
                yield return null;
            }
        }



        /// <summary>
        /// Moves SourceHammer to TargetHammer at 1000 units per second, then puts it back at its
        /// start, hides it and activates TargetHammer, so the flight reads as a hand-off.
        /// </summary>
        public IEnumerator HammerAnim(GameObject SourceHammer, GameObject TargetHammer)
        {
            SourceHammer.SetActive(true);
            Vector3 IntialPosition = SourceHammer.transform.position;
            Vector3 target = TargetHammer.transform.position;

            while (true)
            {
                SourceHammer.transform.position = Vector3.MoveTowards(SourceHammer.transform.position, target, Time.deltaTime * 1000f);
				// Unlike AnimatePot, arrival is tested before the yield, so the snapping frame
				// does not wait an extra frame.
				if(Math.Abs(SourceHammer.transform.position.x-target.x)<= 2)
				{
					if(Math.Abs(SourceHammer.transform.position.y-target.y)<=2)
					{
						SourceHammer.transform.position = target;
						break;
					}
				}
                yield return null;
            }
            SourceHammer.transform.position = IntialPosition;
            SourceHammer.SetActive(false);
            TargetHammer.SetActive(true);

        }


        /// <summary>
        /// Each pass fires rings 0, 1 and 2 about 0.053 seconds apart, with fading alpha (1, 0.9,
        /// 0.5) and spin (0, 10, 20 degrees per frame), then waits 0.4 seconds. Passes run while
        /// count ≤ ringsCount, so ringsCount 0 gives one pass and 2 gives three; with infinite true
        /// they never stop.
        /// </summary>
        public IEnumerator DiagonalYelloTranslate(GameObject source, GameObject target, bool infinite = true, Int32 ringsCount = 0)
        {
            Int32 count = 0;
            while (infinite || count <= ringsCount)
            {
                StartCoroutine(moveBorderDiagonal(Rings[0], source, target, 1.0f, 0f));
                yield return new WaitForSeconds(.0531f);
                StartCoroutine(moveBorderDiagonal(Rings[1], source, target, .9f, 10f));
                yield return new WaitForSeconds(.0531f);
                StartCoroutine(moveBorderDiagonal(Rings[2], source, target, .5f, 20f));
                yield return new WaitForSeconds(.4f);
                count++;
            }


        }

        /// <summary>
        /// A rate of 1 / 0.4 = 2.5 makes i reach 1 after about 0.4 seconds. Source and target
        /// positions are re-read each frame, so moving either object during the trip bends the
        /// path.
        /// </summary>
        IEnumerator moveBorderDiagonal(GameObject ring, GameObject source, GameObject target, float alpha, float angle)
        {
            ring.transform.position = source.transform.position;
            ring.transform.rotation = source.transform.rotation;
            ring.transform.SetParent(gameObject.transform, false);
            Color color = ring.GetComponent<Image>().color;
            color.a = alpha;
            ring.GetComponent<Image>().color = color;
            float time = .4f;
            float i = 0f;
            float rate = 1f / time;
            while (i < 1.0f)
            {
                i += Time.deltaTime * rate;
                ring.transform.position = Vector3.Lerp(source.transform.position, target.transform.position, i);
                // Rotation accumulates once per frame, so the total spin depends on frame rate.
                // The ring with angle 0 does not rotate.
                ring.transform.Rotate(0, 0, -angle);
                yield return null;
            }
            if (angle == 0)
            {
                yield return new WaitForSeconds(.1131f);
            }
        }

        /// <summary>
        /// Called from Awake, so the listeners exist from the first frame. Calling it again would
        /// add a second listener to each button.
        /// </summary>
        private void init()
        {
            InviteButton.onClick.AddListener(() =>
            {
                InviteForPrivateTable();
            });
            ChaalButton.onClick.AddListener(() =>
            {
                // While the chaal checkbox is visible, the button toggles that checkbox instead of
                // acting at once. Ticking chaal unticks pack, so at most one automatic action
                // stays chosen.
                if (ImageCheckChaal.GetVisibility())
                {
                    ImageCheckChaal.CheckClicked();
                    if (ImageCheckPack.IsChecked() && ImageCheckChaal.IsChecked())
                    {
                        ImageCheckPack.CheckClicked();
                    }
                }
                else
                {
                    // Posts the stepper's amount as text, for example "40".
                    this.PostNotification(CHAAL_BUTTON_CLICK, CurrentChaalAmount.ToString());
                }
            });

            PackButton.onClick.AddListener(() =>
            {
                // Mirrors the chaal listener: while the pack checkbox is visible, the button
                // toggles it and unticks chaal if both end up ticked.
                if (ImageCheckPack.GetVisibility())
                {
                    ImageCheckPack.CheckClicked();
                    if (ImageCheckPack.IsChecked() && ImageCheckChaal.IsChecked())
                    {
                        ImageCheckChaal.CheckClicked();
                    }
                }
                else
                {
                    this.PostNotification(PACK_BUTTON_CLICK);
                }
            });


            ShowButton.onClick.AddListener(() =>
            {
                if (ImageCheckShow.GetVisibility())
                {
                    ImageCheckShow.CheckClicked();
                }
                else
                {
                    this.PostNotification(SHOW_BUTTON_CLICK);
                }
            });

            SideAccept.onClick.AddListener(() =>
            {
                SoundManager.instance.StartAudioSideShowAcDcSound();
                this.PostNotification(SIDE_SHOW_ACCEPT);
            });

            SideShowReject.onClick.AddListener(() =>
            {
                SoundManager.instance.StartAudioSideShowAcDcSound();
                this.PostNotification(SIDE_SHOW_REJECT);
            });

            HammerViewButton.onClick.AddListener(() =>
            {
                this.PostNotification(HAMMER_CLICK);
            });

            // Doubles the current amount up to MaxChaalAmount. With min 10 and max 50, clicks give
            // 10 → 20 → 40 → 50; the last step stores ChaalDiffrence 10, after which plus greys
            // out.
            PlusAmountButton.onClick.AddListener(() =>
            {

                if (MaxClickDisable)
                {
                    return;
                }
                SoundManager.instance.StartAudioClickSound();

                decimal OldValue = CurrentChaalAmount;

                decimal NewValue = OldValue * 2;
                if (NewValue > MaxChaalAmount)
                {
                    ChaalDiffrence = MaxChaalAmount - OldValue;
                    NewValue = MaxChaalAmount;
                }
                else
                {
                    ChaalDiffrence = 0;
                }

                CurrentChaalAmount = NewValue;
                ChaalAmountText.text = CommonUtils.getCoinsInWord(CurrentChaalAmount);
                if (CurrentChaalAmount == MaxChaalAmount)
                {
                    MaxClickDisable = true;
                    PlusAmountButton.GetComponent<Image>().sprite = PlusSpriteGrey;
                }
                // Any increase above the minimum re-enables minus.
                if (CurrentChaalAmount > MinChaalAmount)
                {
                    MinClickDisable = false;
                    MinusAmountButton.GetComponent<Image>().sprite = MinusSprite;
                }
            });
            MinusAmountButton.onClick.AddListener(() =>
            {
                decimal NewValue = 0;
                if (MinClickDisable)
                {
                    return;
                }
                SoundManager.instance.StartAudioClickSound();

                decimal OldValue = CurrentChaalAmount;
                // Undoes a capped step first: 50 with ChaalDiffrence 10 goes back to 40. Later
                // clicks halve the amount, 40 → 20 → 10, and minus greys out at the minimum.
                if (ChaalDiffrence > 0)
                {
                    OldValue = OldValue - ChaalDiffrence;
                    NewValue = OldValue;
                    ChaalDiffrence = 0;
                }
                else
                {
                    NewValue = OldValue / 2;
                }

                CurrentChaalAmount = NewValue;
                ChaalAmountText.text = CommonUtils.getCoinsInWord(CurrentChaalAmount);
                if (CurrentChaalAmount == MinChaalAmount)
                {
                    MinClickDisable = true;
                    MinusAmountButton.GetComponent<Image>().sprite = MinusSpriteGrey;
                }
                // Any decrease below the maximum re-enables plus.
                if (CurrentChaalAmount < MaxChaalAmount)
                {
                    MaxClickDisable = false;
                    PlusAmountButton.GetComponent<Image>().sprite = PlusSprite;
                }
            });
        }

        // invite friends for private table

        public void InviteForPrivateTable()
        {
            // Takes the code from the label set by SetInviteCode and appends it to a fixed
            // message, which is shared together with a screenshot.
            string inviteCode = InviteNumberText.text;
            string text = "Waiting for you to join my table on Latest TeenPatti, The Best Teen Patti Game." + "Use my Code " + inviteCode;
            nativeShare.ShareScreenshotWithText(text);
        }

        public void HideInvitePannel()
        {
            InvitePanel.gameObject.SetActive(false);
        }

        public void ShowInvitePannel()
        {
            InvitePanel.gameObject.SetActive(true);
        }

        public void SetInviteCode(string inviteNumber)
        {
            // Only sets the label. InviteForPrivateTable later reads the code back from it.
            InviteNumberText.text = inviteNumber;
        }


    }

}
