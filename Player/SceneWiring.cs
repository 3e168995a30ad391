// What the scene wiring files (Player/*Scene.cs) share: making objects and buttons, putting children under their
// parent, putting a popup's script in place of the blank object the engine made for the popup's field, and a list's
// cell prefab.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    static class SceneWiring
    {
        public static GameObject Make(string Name, Transform Parent)
        {
            GameObject g = new GameObject(Name);
            g.transform.SetParent(Parent);
            return g;
        }

        public static Button Button(Transform Parent, string Name, UnityAction Click = null)
        {
            Button b = Make(Name, Parent).AddComponent<Button>();
            if (Click != null) b.onClick.AddListener(Click);
            return b;
        }

        public static void Put(GameObject Parent, params Component[] Children)
        {
            foreach (Component Child in Children) Child.transform.SetParent(Parent.transform);
        }

        // The shown object becomes the script's own object, hidden until a Show method activates it.
        public static GameObject InPlaceOf(GameObject Blank, Component Script)
        {
            Object.Destroy(Blank);
            Script.gameObject.SetActive(false);
            return Script.gameObject;
        }

        public static Canvas CanvasOf(Component Blank, Component Script)
        {
            GameObject Popup = InPlaceOf(Blank.gameObject, Script);
            return Popup.GetComponent<Canvas>() ?? Popup.AddComponent<Canvas>();
        }

        // A list's cell prefab in place of the blank one: a button with the cell's script, out of sight under a hidden holder.
        public static GameObject Cell(Transform Prefabs, GameObject Blank, System.Type Script)
        {
            Object.Destroy(Blank);
            GameObject g = Button(Prefabs, Script.Name).gameObject;
            g.AddComponent(Script);
            return g;
        }
    }
}
