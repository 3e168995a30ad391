/*
 * A popup whose mute button flips a static chat-mute flag shared across instances; either button
 * hides it and posts CLOSE_OVERLAY.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	/// <summary>
	/// Mutes or unmutes the table's chat bubbles, then closes.
	/// </summary>
	public class MuteChatPopup : MonoBehaviour
	{
		public static bool Muted;

		public Button MuteButton;
		public Text MuteButtonText;
		public Button CloseButton;

		void Start()
		{
			MuteButton.onClick.AddListener(() =>
			{
				Muted = !Muted;
				HidePopup();
			});
			CloseButton.onClick.AddListener(HidePopup);
		}

		void OnEnable()
		{
			// Runs each time the popup is shown, so the label follows the flag as last flipped.
			MuteButtonText.text = Muted ? "Unmute Chat" : "Mute Chat";
		}

		void HidePopup()
		{
			gameObject.SetActive(false);
			this.PostNotification(PopupHandler.CLOSE_OVERLAY);
		}
	}
}
