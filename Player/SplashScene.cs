// What the "SplashScene" file would hold beyond blank objects: its Play and Exit buttons, wired to Main_Scene_Manager.
using UnityEngine;
using static Player.SceneWiring;

namespace Player
{
    public class SplashScene : MonoBehaviour
    {
        void Awake()
        {
            Main_Scene_Manager Manager = FindObjectOfType<Main_Scene_Manager>();
            Button(Manager.transform, "Play", Manager.PlayGame);
            Button(Manager.transform, "Exit", Manager.Exit);
        }
    }
}
