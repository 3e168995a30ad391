/*
 * Logs a fixed marker line when send is called and does nothing else.
 */
using UnityEngine;

public class coindetailsend : MonoBehaviour
{
    public void send()
    {
        print("======----------000000000000000000000000");
    }
}
