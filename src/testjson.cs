/*
 * On Start, downloads a JSON record with WWW, parses it into net with JsonUtility, and shows its
 * amount in both gold text fields. Awake publishes the instance statically.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class testjson : MonoBehaviour
{

    public static testjson instance;

    public Text gold;
    public Text goldinside;

    /// <summary>
    /// Serializable so JsonUtility can fill the public amount and mob fields from matching keys.
    /// </summary>
    [Serializable]
    public class net
    {
        public string amount;
        public string mob;
       
    }

    void Awake()
    {
        instance = this;
    }
    IEnumerator Start()
    {
        string url = "http://payments.example/payment/getpayment.php";
        WWW www = new WWW(url);
        
        // Yielding on the WWW suspends Start until the download finishes.
        yield return www;
        print("kkkkkk" + www.text);
        // Keys missing from the response leave the matching fields null.
        net demo = JsonUtility.FromJson<net>(www.text);
        Debug.Log(demo.amount);
        
        Debug.Log(demo.mob);
        gold.text =demo.amount;
        goldinside.text=demo.amount;

    }
}
