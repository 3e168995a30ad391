using UnityEngine;

public class AdCircularFiller : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		UnityEngine.UI.Image spinIMG = gameObject.GetComponent<UnityEngine.UI.Image>();
		spinIMG.fillAmount = PlayerPrefs.GetFloat("watchvideo");
	}

	public void WatchedAd(){
		UnityEngine.UI.Image spinIMG = gameObject.GetComponent<UnityEngine.UI.Image>();
		spinIMG.fillAmount += 0.2f;
		float waveTMR = spinIMG.fillAmount;
		PlayerPrefs.SetFloat("watchvideo",waveTMR);
		if (spinIMG.fillAmount > 0.8f)
		{
			spinIMG.fillAmount = 0;
			float waveTMR1 = spinIMG.fillAmount;
			PlayerPrefs.SetFloat("watchvideo",waveTMR1);
		}

	} 
}
