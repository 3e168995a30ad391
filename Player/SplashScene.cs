// What the "SplashScene" file would hold beyond blank objects: its Play and Exit buttons, wired to Main_Scene_Manager.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public class SplashScene : MonoBehaviour
    {
        void Awake()
        {
            Main_Scene_Manager Manager = FindObjectOfType<Main_Scene_Manager>();
            Button("Play", Manager.transform).onClick.AddListener(Manager.PlayGame);
            Button("Exit", Manager.transform).onClick.AddListener(Manager.Exit);
        }

        static Button Button(string Name, Transform Parent)
        {
            var g = new GameObject(Name);
            g.transform.SetParent(Parent);
            return g.AddComponent<Button>();
        }
    }
}
