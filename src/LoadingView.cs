using UnityEngine;
using UnityEngine.UI;

public class LoadingView : MonoBehaviour
{

    public Text loadingText;
    public Image loadingImage;
  
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }

  
    void FixedUpdate()
    {
        // Lerp with t = 1 returns the target, so this sets z to 10° less each physics step. That
        // is 500°/s at the default 0.02 s step.
        loadingImage.transform.rotation = Quaternion.Lerp(loadingImage.transform.rotation, Quaternion.Euler(0, 0, loadingImage.transform.rotation.eulerAngles.z - 10.0f), 1.0f);
    }
}
