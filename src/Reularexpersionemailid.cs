/*
 * An empty MonoBehaviour; attaching it adds no behavior to its object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reularexpersionemailid : MonoBehaviour {

}
