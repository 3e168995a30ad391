/*
 * Fills a radial Image from a value kept in PlayerPrefs under "watchvideo". Each watched ad adds
 * 0.2, and the fill wraps to zero once it passes 0.8.
 */
using UnityEngine;

public class AdCircularFiller : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		UnityEngine.UI.Image fillImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		fillImage.fillAmount = PlayerPrefs.GetFloat("watchvideo");
	}

	public void WatchedAd(){
		UnityEngine.UI.Image fillImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		fillImage.fillAmount += 0.2f;
		// The grown value is saved first and then overwritten with zero once it passes 0.8, so the
		// stored value never stays above 0.8 after a call.
		PlayerPrefs.SetFloat("watchvideo",fillImage.fillAmount);
		if (fillImage.fillAmount > 0.8f)
		{
			fillImage.fillAmount = 0;
			PlayerPrefs.SetFloat("watchvideo",fillImage.fillAmount);
		}

	} 
}
