/*
 * Publishes the most recently awakened instance through a static field. clled does nothing.
 */
using UnityEngine;

public class gamevariationchange : MonoBehaviour {

    public static gamevariationchange instance;
    private void Awake()
    {
        instance = this;
    }

    public void clled()
    {
    }
}
