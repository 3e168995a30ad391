using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	/// <summary>
	/// A chat bubble over a seat: shows a message for a few seconds. Muted chat shows nothing.
	/// </summary>
	public class ChatView : MonoBehaviour
	{
		public Text MessageText;

		Coroutine HideCoroutine;

		public void Show(string Message)
		{
			if (MuteChatPopup.Muted)
			{
				return;
			}
			MessageText.text = Message;
			gameObject.SetActive(true);
			if (HideCoroutine != null)
			{
				StopCoroutine(HideCoroutine);
			}
			HideCoroutine = StartCoroutine(HideLater());
		}

		IEnumerator HideLater()
		{
			yield return new WaitForSeconds(3f);
			Hide();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
