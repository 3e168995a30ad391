using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class only holds the alert's text and two buttons and adds no listeners to them.
/// </summary>
public class AlertPopup : MonoBehaviour {
    public Text messageText;


    public Button btnOk;
    public Button btnCancel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
