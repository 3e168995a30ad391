// What the table scene (TeenPattiGamePlay) file would hold beyond blank objects: the five seats (MyPlayer, Player1..4)
// with their cards, chaal and wave views, given to TableGameScript; the footer and the views holding their buttons and
// texts, the labels' Text, the flying pot's placeholder, the check boxes on their buttons; each popup script on its own
// canvas, hidden until PopupHandler shows it, the shop with its plan cells and the store, the seats' profile popups; and
// the chat, menu, info, mute and Ultimate buttons and the seats opening PopupHandler's popups. A packed seat greys its
// own cards, background and dealer mark. Listed first, its Awake runs before the table's own scripts wake.
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneWiring;

namespace Player
{
    public class TableScene : MonoBehaviour
    {
        void Awake()
        {
            TableGameScript Game = FindObjectOfType<TableGameScript>();
            Game.Seats = new PlayerController[5];
            for (int i = 0; i < Game.Seats.Length; i++)
            {
                GameObject g = new GameObject(i == 0 ? "MyPlayer" : "Player" + i);
                g.SetActive(false);
                PlayerController Seat = i == 0 ? g.AddComponent<MyPlayerController>() : g.AddComponent<PlayerController>();
                DisabledState Grey = g.AddComponent<DisabledState>();
                Grey.Card1 = Own(Grey.Card1, Seat.Card1);
                Grey.Card2 = Own(Grey.Card2, Seat.Card2);
                Grey.Card3 = Own(Grey.Card3, Seat.Card3);
                Grey.BackgroundImage = Own(Grey.BackgroundImage, Seat.BackgroundImage);
                Grey.DealerImage = Own(Grey.DealerImage, Need<Image>(Seat.DealerImage));
                g.SetActive(true);
                Put(Seat.CardsPanel, Seat.Card1, Seat.Card2, Seat.Card3, Seat.JokerImage);
                Put(Seat.ChaalAmountView, Seat.ChaalModeText, Seat.ChaalAmountText);
                Put(Seat.WaveView, Seat.WaveImage);
                Game.Seats[i] = Seat;
            }

            TableController Table = FindObjectOfType<TableController>();
            PopupHandler Popups = FindObjectOfType<PopupHandler>();
            Need<Text>(Table.GameType);
            Need<Text>(Table.NextGameMessage);
            Need<PotPanelPlaceholder>(Table.AnimPotPanel);
            Put(Table.FooterView, Table.ChatButton, Table.PackButton, Table.GameLimitView.transform, Table.ChaalButton, Table.ChaalAmountView.transform, Table.ShowButton);
            Put(Table.ChaalButton.gameObject, Table.ChaalButtonText, Table.ImageCheckChaal);
            Put(Table.PackButton.gameObject, Table.ImageCheckPack);
            Put(Table.ShowButton.gameObject, Table.ShowButtonText, Table.ImageCheckShow);
            Put(Table.ChaalAmountView, Table.PlusAmountButton, Table.MinusAmountButton, Table.ChaalAmountText);
            Put(Table.GameLimitView, Table.MaxBlindText, Table.MaxChaalText, Table.BootAmountText, Table.MaxPotText);
            Put(Table.SideShowToView, Table.SideAccept, Table.SideShowReject, Table.SideShowToProgress);
            Put(Table.SideShowFromView, Table.SideShowFromProgress);
            Put(Table.InvitePanel, Table.InviteNumberText, Table.InviteButton);
            Put(Table.HammerViewButton.gameObject, Table.HammerCountText);
            Table.ChatButton.onClick.AddListener(() => Popups.ShowChatPopup());
            Button(Table.transform, "MenuButton", () => Popups.ShowMenuPopup(false));
            Button(Table.transform, "InfoButton", () => Popups.ShowInformationPopup(GameController.Instance.TypeOfGame));

            Popups.MenuPopup = CanvasOf(Popups.MenuPopup, Popups.MenuPopupInstance);
            Popups.ChatPopup = CanvasOf(Popups.ChatPopup, Popups.ChatPopupInstance);
            Popups.MutePopup = CanvasOf(Popups.MutePopup, Popups.MutePopups);
            Popups.InformationPopup = CanvasOf(Popups.InformationPopup, Popups.InformationPopupInstance);
            Popups.SettingPopup = CanvasOf(Popups.SettingPopup, Popups.SettingPopupInstance);
            Popups.AboutPopup = CanvasOf(Popups.AboutPopup, Popups.AboutUsPopup);
            Popups.SupportPopup = CanvasOf(Popups.SupportPopup, Popups.SupportUsPopup);
            Popups.BuyPopup = CanvasOf(Popups.BuyPopup, Popups.BuyPopupScript);
            Transform Prefabs = Make("Prefabs", transform).transform;
            Prefabs.gameObject.SetActive(false);
            BuyListScript Buy = Popups.BuyPopupScript.gameObject.AddComponent<BuyListScript>();
            Buy.CellPrefab = Cell(Prefabs, Buy.CellPrefab, typeof(VipBuyItemScript));
            Popups.UltimateClub = CanvasOf(Popups.UltimateClub, Popups.UltimateClubPop);
            Popups.MessagePopupObject = InPlaceOf(Popups.MessagePopupObject, Popups.MessagePopup);
            Popups.BotNotAvailabelPopup = InPlaceOf(Popups.BotNotAvailabelPopup, Popups.BotNotAvailablePopupScript);
            foreach (Canvas Hidden in new[] { Popups.profile, Popups.myProfile, Popups.invite }) Hidden.gameObject.SetActive(false);
            Popups.profile.gameObject.AddComponent<ProfilePopUp>();
            Popups.myProfile.gameObject.AddComponent<ProfilePopUp>();
            Popups.Winner.SetActive(false);
            Button(Table.transform, "MuteChatButton", Popups.ShowMuteChatPopup);
            Button(Table.transform, "UltimateButton", Popups.ShowUltimate);
            Game.Seats[0].gameObject.AddComponent<Button>().onClick.AddListener(Popups.ShowMyProfile);
            for (int i = 1; i < Game.Seats.Length; i++) Game.Seats[i].gameObject.AddComponent<Button>().onClick.AddListener(Popups.ShowProfilePopup);
        }

        static T Need<T>(GameObject g) where T : Component
        {
            return g.GetComponent<T>() ?? g.AddComponent<T>();
        }

        static Image Own(Image Blank, Image Seat)
        {
            Destroy(Blank.gameObject);
            return Seat;
        }
    }
}
