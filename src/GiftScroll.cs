/*
 * Scales this object toward full size while the scrollbar value lies in [MinValue, MaxValue), and
 * toward 0.85 otherwise, easing a little each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftScroll : MonoBehaviour {

    public Scrollbar scrollbar;
    public float MinValue;
    public float MaxValue;

	// Use this for initialization
	void Start () {
        scrollbar.value = 0.43f;
	}
	
	// Update is called once per frame
	void Update () {
        if (scrollbar.value >= MinValue && scrollbar.value < MaxValue)
        {
            // A Lerp factor of 4 * deltaTime closes a share of the remaining gap each frame (about
            // 6.7% at 60 fps), so the scale eases in instead of snapping.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), 4 * Time.deltaTime);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0.85f, 0.85f, 0.85f), 4 * Time.deltaTime);
        }
	}
}
