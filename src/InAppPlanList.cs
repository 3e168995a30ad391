/*
 * Holds the same grid fields and button wiring as the purchase list and observes IAPPlanList only
 * while enabled. AddListenerToButton binds each cell's button to its index, and a click logs that
 * index and opens a fixed web page instead of starting a store purchase.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using JsonData;
public class InAppPlanList : MonoBehaviour {
	public const string IAPPlanList ="IAPPlanList";
	public GameObject CellPrefab;
	public GameObject Content;
	int rowCount;
	int itemCount;
	int columCount = 3;
	int ContentHeight;
	
	private List<GameObject>  list = new List<GameObject>();
	
	List<string> PurchageListlist =new List<string> ();
	
	void  OnEnable(){
		
		this.AddObserver(Generatelist,IAPPlanList);
		
	}
	void  OnDisable(){
		this.RemoveObserver(Generatelist,IAPPlanList);
	}
	
	void Start(){
		
	}
	
	void Update(){
		
	}
	public void  Generatelist(System.Object sender, System.Object args)
	{
	}
	
	/// <summary>
	/// The index is passed in per call, so each button reports its own position.
	/// </summary>
	public void AddListenerToButton( GameObject obj ,int possition)
	{
		Button listObj = obj.GetComponent<Button> ();
		listObj.onClick.AddListener (() => {
			OnClickedButton (possition);
		});
	}
	
	private void OnClickedButton (int i)
	{
		Debug.Log ("Clicked Button: "+i);	
		Application.OpenURL("http://www.google.com");
	}
	
	public void OnItemClikResponse(int  Possition)
	{
		Debug.Log ("Click position= "+Possition);
	}
	
	
	
}
