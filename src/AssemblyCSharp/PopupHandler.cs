/*
 * Controls a popup overlay whose GameObject parents the menu, chat, profile, settings, store and
 * message panels. Some panels open from direct calls by other scripts, and others open from
 * notifications that OnEnable registers and OnDisable removes. Each Show method first activates
 * the overlay itself, then the chosen panel. Hiding the overlay leaves each child's own active
 * flag unchanged, so a panel left on stays on and reappears the next time any popup opens. That is
 * why several Show methods first switch off the panels that could still be on.
 */
using _11kasa_core.Scripts;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Application = UnityEngine.Application;

namespace AssemblyCSharp
{
    public class PopupHandler : MonoBehaviour
    {
        /// <summary>
        /// This notification and HideMainOverlay both route to CloseOverlay, so either name hides
        /// the overlay.
        /// </summary>
        public static readonly string CLOSE_OVERLAY = "PopupHandler.close";

        public const string HideMainOverlay = "HideMainOverlay";

        public const string ShowAboutUsPopup = "ShowAboutUsPopup";

        public const string ShowSupportUsPopup = "ShowSupportUsPopup";

        public const string ShowStorePopup = "ShowStorePopup";

        public const string ShowSettingPopups = "ShowSettingPopup";

        public const string IapErrorMessage = "IapErrorMessage";

        /// <summary>
        /// Each panel has a Canvas or GameObject that is toggled for visibility. Some panels also
        /// have a script reference, used when the panel needs data or setup before it shows.
        /// </summary>
        public Canvas MenuPopup;

        public MenuPopup MenuPopupInstance;

        public Canvas ChatPopup;

        public ChatPopup ChatPopupInstance;

        public Canvas MutePopup;

        public MuteChatPopup MutePopups;

        public Canvas profile;

        public Canvas myProfile;

        public Canvas invite;

        public Canvas InformationPopup;

        public InfoPopup InformationPopupInstance;

        public GameObject InforPopup;

        public GameObject InforPopup1;

        public Canvas SettingPopup;

        public SettingsPopup SettingPopupInstance;

        public Canvas AboutPopup;

        public AboutUsPopup AboutUsPopup;

        public Canvas SupportPopup;

        public SupportPopup SupportUsPopup;

        public Canvas BuyPopup;

        public BuyPopup BuyPopupScript;

        public GameObject MessagePopupObject;

        public MessagePopupScript MessagePopup;

        public Canvas UltimateClub;

        public UltimatePopUp UltimateClubPop;

        public GameObject Winner;

        public GameObject BotNotAvailabelPopup;

        public BotNotAvailablePopupScript BotNotAvailablePopupScript;

        /// <summary>
        /// Registers seven handler and notification-name pairs. OnDisable must remove exactly the
        /// same pairs, so any change here has to be mirrored there.
        /// </summary>
        private void OnEnable()
        {
            this.AddObserver(CloseOverlay, CLOSE_OVERLAY);
            this.AddObserver(CloseOverlay, HideMainOverlay);
            this.AddObserver(ShowAboutPopup, ShowAboutUsPopup);
            this.AddObserver(ShowSupportPopup, ShowSupportUsPopup);
            this.AddObserver(MenuBuyPopup, ShowStorePopup);
            this.AddObserver(MenuSettingPopup, ShowSettingPopups);
            this.AddObserver(ShowMessagePopupIap, IapErrorMessage);
        }

        private void OnDisable()
        {
            this.RemoveObserver(CloseOverlay, CLOSE_OVERLAY);
            this.RemoveObserver(CloseOverlay, HideMainOverlay);
            this.RemoveObserver(ShowAboutPopup, ShowAboutUsPopup);
            this.RemoveObserver(ShowSupportPopup, ShowSupportUsPopup);
            this.RemoveObserver(MenuBuyPopup, ShowStorePopup);
            this.RemoveObserver(MenuSettingPopup, ShowSettingPopups);
            this.RemoveObserver(ShowMessagePopupIap, IapErrorMessage);
        }

        /// <summary>
        /// Deactivates only the overlay root. The child panels keep their active flags, so
        /// whichever were open return with it.
        /// </summary>
        public void CloseOverlay(object sender, object args)
        {
            base.gameObject.SetActive(false);
        }

        public void MenuSettingPopup(object sender, object args)
        {
            this.ShowSettingPopup();
        }

        /// <summary>
        /// Asks GameController for the store plans before the popup opens, passing the app version
        /// and a platform label. The label is "Android" on Android and an empty string on every
        /// other platform.
        /// </summary>
        public void MenuBuyPopup(object sender, object args)
        {
            string version = Application.version;
            string planeType = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                planeType = "Android";
            }
            GameController.Instance.GetBuyPlane(planeType, version);
            this.ShowBuyPopup();
        }

        /// <summary>
        /// Settings and both info panels are switched off first, so they do not show on top of the
        /// menu. When DisableSwitchTable is true, the menu script is also told to disable its
        /// switch-table option after the menu becomes visible.
        /// </summary>
        public void ShowMenuPopup(bool DisableSwitchTable)
        {
            this.SettingPopup.gameObject.SetActive(false);
            this.InforPopup.SetActive(false);
            this.InforPopup1.SetActive(false);
            base.gameObject.SetActive(true);
            this.MenuPopup.gameObject.SetActive(true);
            if (DisableSwitchTable)
            {
                this.MenuPopupInstance.DisableSwitchTable();
            }
        }

        public void ShowChatPopup()
        {
            base.gameObject.SetActive(true);
            this.ChatPopup.gameObject.SetActive(true);
        }

        public void ShowMuteChatPopup()
        {
            base.gameObject.SetActive(true);
            this.MutePopup.gameObject.SetActive(true);
        }

        /// <summary>
        /// Unlike ShowMyProfile, this leaves myProfile in whatever state it was in.
        /// </summary>
        public void ShowProfilePopup()
        {
            this.InforPopup.SetActive(false);
            this.InforPopup1.SetActive(false);
            base.gameObject.SetActive(true);
            this.profile.gameObject.SetActive(true);
        }

        public void ShowMyProfile()
        {
            this.profile.gameObject.SetActive(false);
            this.InforPopup.SetActive(false);
            this.InforPopup1.SetActive(false);
            base.gameObject.SetActive(true);
            this.myProfile.gameObject.SetActive(true);
        }

        public void ShowInvite()
        {
            this.profile.gameObject.SetActive(false);
            this.myProfile.gameObject.SetActive(false);
            this.InforPopup.SetActive(false);
            this.InforPopup1.SetActive(false);
            base.gameObject.SetActive(true);
            this.invite.gameObject.SetActive(true);
        }

        /// <summary>
        /// SetValues is called before the canvas is activated, so the panel fills its content
        /// before it appears.
        /// </summary>
        public void ShowInformationPopup(GameType Type)
        {
            this.SettingPopup.gameObject.SetActive(false);
            this.InforPopup.SetActive(false);
            this.InforPopup1.SetActive(false);
            base.gameObject.SetActive(true);
            this.InformationPopupInstance.SetValues();
            this.InformationPopup.gameObject.SetActive(true);
        }

        /// <summary>
        /// Settings is closed, but any other open panel stays as it was.
        /// </summary>
        public void ShowInformationPop()
        {
            this.SettingPopup.gameObject.SetActive(false);
            base.gameObject.SetActive(true);
            this.InforPopup.SetActive(true);
        }

        public void ShowInformationPop1()
        {
            this.SettingPopup.gameObject.SetActive(false);
            base.gameObject.SetActive(true);
            this.InforPopup1.SetActive(true);
        }

        /// <summary>
        /// Menu, both profile panels and both info panels are closed first, so settings opens alone
        /// among them.
        /// </summary>
        public void ShowSettingPopup()
        {
            this.MenuPopup.gameObject.SetActive(false);
            this.profile.gameObject.SetActive(false);
            this.myProfile.gameObject.SetActive(false);
            this.InforPopup.SetActive(false);
            this.InforPopup1.SetActive(false);
            base.gameObject.SetActive(true);
            this.SettingPopup.gameObject.SetActive(true);
        }

        public void ShowBuyPopup()
        {
            base.gameObject.SetActive(true);
            this.BuyPopup.gameObject.SetActive(true);
        }

        public void ShowAboutPopup(object sender, object args)
        {
            base.gameObject.SetActive(true);
            this.AboutPopup.gameObject.SetActive(true);
        }

        public void ShowSupportPopup(object sender, object args)
        {
            base.gameObject.SetActive(true);
            this.SupportPopup.gameObject.SetActive(true);
        }

        /// <summary>
        /// Also deactivates the whole overlay, which hides any other panel that is open.
        /// </summary>
        public void hideBuyPopup()
        {
            base.gameObject.SetActive(false);
            this.BuyPopup.gameObject.SetActive(false);
        }

        /// <summary>
        /// Unlike ShowSettingPopup, this leaves both info panels in their current state.
        /// </summary>
        public void ShowUltimate()
        {
            this.SettingPopup.gameObject.SetActive(false);
            this.profile.gameObject.SetActive(false);
            this.myProfile.gameObject.SetActive(false);
            base.gameObject.SetActive(true);
            this.UltimateClub.gameObject.SetActive(true);
        }

        /// <summary>
        /// The overlay and message object are activated before SetMessage and Show are called on
        /// the message script.
        /// </summary>
        public void ShowMessagePopup(string Message)
        {
            base.gameObject.SetActive(true);
            this.MessagePopupObject.SetActive(true);
            this.MessagePopup.SetMessage(Message);
            this.MessagePopup.Show();
        }

        /// <summary>
        /// hideBuyPopup deactivates the overlay root, and ShowMessagePopup activates it again. The
        /// result is that the store panel is closed and the message panel is shown.
        /// </summary>
        public void ShowMessagePopupIap(object sender, object args)
        {
            this.hideBuyPopup();
            this.ShowMessagePopup("Please download original APK from Play Store");
        }

        public void ShowBotNotAvailablePopup()
        {
            base.gameObject.SetActive(true);
            this.BotNotAvailabelPopup.SetActive(true);
        }
    }
}
