using UnityEngine.UI;
using UnityEngine;

public class AppLogo : MonoBehaviour {
    public Image bgWheelImage;
	// Use this for initialization
	void Start () {
	}

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Quaternion.Lerp clamps 100 down to 1, so each physics step turns the wheel by exactly minus
    /// one degree. The speed therefore follows the fixed timestep.
    /// </summary>
    void FixedUpdate()
    {
        bgWheelImage.transform.rotation = Quaternion.Lerp(bgWheelImage.transform.rotation,
                                                    Quaternion.Euler(0, 0, bgWheelImage.transform.rotation.eulerAngles.z - (1)), 100 );
    }

}
