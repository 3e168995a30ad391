using UnityEngine;
using UnityEngine.UI;

public class RateusPopup : MonoBehaviour
{
    /// <summary>
    /// No listeners are attached to either button in this class.
    /// </summary>
    public Button btnClose;
    public Button btnSubmit;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
