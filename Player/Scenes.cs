using AssemblyCSharp;
using UnityEngine;

namespace Player
{
    /// <summary>The build settings: scenes in build order with the root scripts each holds.</summary>
    public static class Scenes
    {
        // Order from the code's LoadScene calls: Main_Scene_Manager loads build index 1 (login_scene) and EditProfile reloads
        // build index 2 (choose_scene); everything else is loaded by name, and the player starts at index 0 (the splash).
        public static void Register()
        {
            Engine.AddScene("Splash", typeof(Splash));
            Engine.AddScene("login_scene", typeof(LoginSceneScript), typeof(LoginOverlay));
            Engine.AddScene("choose_scene", typeof(ChooseGameSceneScript), typeof(ChoosePopScript));
            Engine.AddScene("SplashScene", typeof(Main_Scene_Manager));
            Engine.AddScene("TeenPattiGamePlay", typeof(TableController), typeof(PopupHandler), typeof(TableGameScript));
        }
    }
}
