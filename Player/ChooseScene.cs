// What the lobby scene (choose_scene) file would hold beyond blank objects: each popup script sits on the object that
// its ChoosePopScript field shows, the overlay and the popups start hidden, the table buttons sit in their panels, the
// lists have their cell prefabs, and the buttons the scene wires to handlers by name. The tournament entries (Boot_var_tour)
// start hidden; each one's button shows it with the boot variation panel to pick the table. Listed first, its Awake runs
// before the lobby's own scripts wake.
using System;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Player.SceneWiring;

namespace Player
{
    public class ChooseScene : MonoBehaviour
    {
        void Awake()
        {
            // A hidden holder for the cell templates made by Cell, so they stay out of sight.
            Transform Prefabs = Make("Prefabs", transform).transform;
            Prefabs.gameObject.SetActive(false);
            ChooseGameSceneScript Lobby = FindObjectOfType<ChooseGameSceneScript>();
            ChoosePopScript Pop = FindObjectOfType<ChoosePopScript>();
            // Each CanvasOf destroys the blank the field held and hides the script's own object.
            // It returns that object's Canvas, adding one if it has none. So each second argument
            // must already be set.
            Pop.SettingPopup = CanvasOf(Pop.SettingPopup, Pop.PopSetting);
            Pop.BuyPopup = CanvasOf(Pop.BuyPopup, Pop.BuyPopups);
            Pop.UltimatePopup = CanvasOf(Pop.UltimatePopup, Pop.UltimatePopUps);
            Pop.Profile = CanvasOf(Pop.Profile, Pop.Profiles);
            Pop.Edit = CanvasOf(Pop.Edit, Pop.Edits);
            Pop.Friend = CanvasOf(Pop.Friend, Pop.Friends);
            Pop.AboutPopup = CanvasOf(Pop.AboutPopup, Pop.AboutUsPopup);
            Pop.SupportPopup = CanvasOf(Pop.SupportPopup, Pop.SupportUsPopup);
            Pop.PrivateTablePopup = CanvasOf(Pop.PrivateTablePopup, Pop.PrivateTablePopupScript);
            // InPlaceOf serves the fields that hold a GameObject rather than a Canvas, returning
            // the hidden script object itself.
            Pop.MessagePopupObject = InPlaceOf(Pop.MessagePopupObject, Pop.MessagePopup);
            Pop.EnterCodePopup = CanvasOf(Pop.EnterCodePopup, Pop.EnterCodepopupScript);
            Pop.InboxPopups = CanvasOf(Pop.InboxPopups, Pop.InboxPopupScript);
            Pop.InvitePopups = InPlaceOf(Pop.InvitePopups, Pop.InvitePopup);
            Pop.ComingSoonPopup = InPlaceOf(Pop.ComingSoonPopup, Pop.CommingSoonScript);
            Pop.BonusPoupPopup = InPlaceOf(Pop.BonusPoupPopup, Pop.BonusPopupScript);
            Pop.NotBotPopup = InPlaceOf(Pop.NotBotPopup, Pop.BotNotAvailablePopupScript);
            Pop.GiftPopup = InPlaceOf(Pop.GiftPopup, Pop.GiftPopupScript);
            Pop.VipCloubPopup = CanvasOf(Pop.VipCloubPopup, Pop.Vipclubscript);
            Pop.RangePopup = CanvasOf(Pop.RangePopup, Pop.RangePopupScript);
            Pop.AvtarPopup = CanvasOf(Pop.AvtarPopup, Pop.AvtarPopupScript);
            Pop.BankPopup = CanvasOf(Pop.BankPopup, Pop.BankPopupScript);
            Pop.VipBuyScript.gameObject.SetActive(false);
            Pop.CoinLimitPopup.AddComponent<CoinBigPopupScript>();
            // The QuitGame reference is kept for the Quit and Cancel buttons wired at the end,
            // which sit under this object.
            QuitGame Quit = Pop.Qiut.gameObject.AddComponent<QuitGame>();
            Pop.Qiut.gameObject.SetActive(false);
            Pop.gameObject.SetActive(false);

            BuyListScript Buy = Pop.BuyPopups.gameObject.AddComponent<BuyListScript>();
            // Cell destroys the blank prefab and makes a button named after the type, carrying
            // that script. For example, the avatar list gets an object "AvtarImageScript" holding
            // a Button and an AvtarImageScript.
            Buy.CellPrefab = Cell(Prefabs, Buy.CellPrefab, typeof(VipBuyItemScript));
            VipListScript Vip = Pop.Vipclubscript.gameObject.AddComponent<VipListScript>();
            Vip.CellPrefab = Cell(Prefabs, Vip.CellPrefab, typeof(BuyItemScript));
            AvtarListScript Avatars = Pop.AvtarPopupScript.gameObject.AddComponent<AvtarListScript>();
            Avatars.CellPrefab = Cell(Prefabs, Avatars.CellPrefab, typeof(AvtarImageScript));
            Pop.InboxPopupScript.CellPrefab = Cell(Prefabs, Pop.InboxPopupScript.CellPrefab, typeof(NotificationListItemScript));
            Pop.Profiles.gameObject.AddComponent<RawImage>();
            Pop.Profiles.gameObject.AddComponent<Player_Picture>();
            Pop.Profiles.gameObject.AddComponent<levelplayer>();
            Pop.Friends.gameObject.AddComponent<Player_Score>();

            foreach (Button b in new[] { Lobby.PlayHukum, Lobby.PlayMuflis, Lobby.PlayAK47, Lobby.PlatJokerButton }) b.transform.SetParent(Lobby.VariationPanel.transform);
            foreach (Button b in new[] { Lobby.Play1, Lobby.Play2, Lobby.Play3, Lobby.Play4 }) b.transform.SetParent(Lobby.NoLimitTablePanel.transform);
            // Each high-limit mark is hidden and parented to its table button: highLimit to Play2,
            // highLimit1 to Play3, highLimit2 to Play4. Play1 gets none.
            Lock(Lobby.highLimit, Lobby.Play2); Lock(Lobby.highLimit1, Lobby.Play3); Lock(Lobby.highLimit2, Lobby.Play4);
            Lobby.Achivement.gameObject.SetActive(false);
            // The reward popup gets EarnReward, holding Icon and a Label with a Text, and AdReward
            // beside it.
            GameObject Earned = Make("EarnReward", Lobby.Reward_PopUP.transform);
            Make("AdReward", Lobby.Reward_PopUP.transform);
            Make("Icon", Earned.transform);
            Make("Label", Earned.transform).AddComponent<Text>();

            BootVariationHandler Boot = FindObjectOfType<BootVariationHandler>();
            Array Types = Enum.GetValues(typeof(VariationType));
            // The array has one slot per VariationType value, so index i matches the i-th value
            // Enum.GetValues returns. Each button is named by that value's ToString and carries it
            // in its BootVariationButton.
            Boot.ButtonBootVariation = new Button[Types.Length];
            for (int i = 0; i < Types.Length; i++)
            {
                Boot.ButtonBootVariation[i] = Button(Boot.transform, Types.GetValue(i).ToString());
                Boot.ButtonBootVariation[i].gameObject.AddComponent<BootVariationButton>().variationType = (VariationType)Types.GetValue(i);
            }
            Boot.gameObject.SetActive(false);
            foreach (int Amount in new[] { 5, 10, 20, 50 })
            {
                GameObject Entry = Make("TournamentEntry" + Amount, Lobby.transform);
                Entry.SetActive(false);
                Entry.AddComponent<Boot_var_tour>().Game_amt = Amount;
                // Entry is declared inside the loop, so each lambda keeps its own. For example,
                // Tournament20 shows TournamentEntry20, whose Game_amt is 20, together with the
                // boot variation panel.
                Button(Lobby.transform, "Tournament" + Amount, () => { Entry.SetActive(true); Boot.gameObject.SetActive(true); });
            }

            Lobby.PrivateTableButton.onClick.AddListener(Lobby.ShowPrivateTablePopup);
            Lobby.FreeChipButton.onClick.AddListener(Lobby.View_Ad_and_Earn);
            Button(Lobby.transform, "CommingSoonButton", Lobby.ShowCommingSoonPopupPopup);
            FriendPopUp Friends = Pop.Friends;
            Button(Friends.transform, "FriendTab", Friends.friendShow);
            Button(Friends.transform, "RequestTab", Friends.requestShow);
            Button(Friends.transform, "InviteTab", Friends.inviteShow);
            Button(Friends.transform, "GiftTab", Friends.giftShow);
            Button(Friends.transform, "SearchTab", Friends.searchShow);
            // Received and Sent sit inside the request panel, not beside the other tabs.
            Button(Friends.requestPanel.transform, "ReceivedTab", Friends.receivedShow);
            Button(Friends.requestPanel.transform, "SentTab", Friends.sentShow);
            EditProfile Edit = Pop.Edits;
            UnityAction[] Pics = { Edit.Btn1, Edit.Btn2, Edit.Btn3, Edit.Btn4 };
            // For i = 0, the button "Btn1" calls Edit.Btn1; the loop runs through "Btn4".
            for (int i = 0; i < Pics.Length; i++) Button(Edit.transform, "Btn" + (i + 1), Pics[i]);
            Button(Edit.transform, "Save", Edit.Save);
            Button(Edit.transform, "Avtar", Pop.ShowAvtarPopup);
            Button(Quit.transform, "Quit", Quit.Quit);
            Button(Quit.transform, "Cancel", Quit.Cancel);
        }

        /// <summary>
        /// Hides Mark and makes it a child of Table's transform.
        /// </summary>
        static void Lock(GameObject Mark, Button Table)
        {
            Mark.SetActive(false);
            Mark.transform.SetParent(Table.transform);
        }
    }
}
