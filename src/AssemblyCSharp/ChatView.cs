using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	/// <summary>
	/// A chat bubble over a seat: shows a message until the table hides it. Muted chat shows nothing.
	/// </summary>
	public class ChatView : MonoBehaviour
	{
		public Text MessageText;

		public void Show(string Message)
		{
			if (MuteChatPopup.Muted)
			{
				return;
			}
			MessageText.text = Message;
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
