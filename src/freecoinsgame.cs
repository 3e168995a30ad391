/*
 * Activates the openfree panel on click; nothing here hides it again.
 */
using UnityEngine;

public class freecoinsgame : MonoBehaviour
{

    public GameObject openfree;

    public void clickopenfreebutton()
    {
        openfree.SetActive(true);
    }

}
