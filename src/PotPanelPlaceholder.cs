/*
 * Displays a pot value as text and moves the placeholder to a given world position.
 */
using UnityEngine;
using UnityEngine.UI;

public class PotPanelPlaceholder : MonoBehaviour
{
	public Text potValue;

	public void setPotValue(string value)
	{
		potValue.text = value;
	}

	public void resetPosition(Vector3 postion)
	{
		gameObject.transform.position	=	postion;
	}
}
