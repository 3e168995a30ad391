using AssemblyCSharp;
using UnityEngine;

namespace Player
{
    /// <summary>The build settings: scenes in build order with the root scripts each holds.</summary>
    public static class Scenes
    {
        // Order from the code's LoadScene calls: Main_Scene_Manager loads build index 1 (login_scene) and EditProfile reloads
        // build index 2 (choose_scene); everything else is loaded by name, and the player starts at index 0 (the splash).
        // The splash, loaded once and first on every path, holds the objects kept across scenes (DontDestroyOnLoad).
        public static void Register()
        {
            Engine.AddScene("Splash", typeof(Splash), typeof(PhotonManager), typeof(GameController), typeof(SoundManager), typeof(Tour_game_handler), typeof(galnoren_ad_handler));
            Engine.AddScene("login_scene", typeof(LoginScene), typeof(LoginSceneScript), typeof(LoginOverlay), typeof(forgetpassword), typeof(LoginDataUsing_web));
            Engine.AddScene("choose_scene", typeof(ChooseScene), typeof(ChooseGameSceneScript), typeof(ChoosePopScript), typeof(IAPPurchaser), typeof(testjson), typeof(BootVariationHandler));
            Engine.AddScene("SplashScene", typeof(SplashScene), typeof(Main_Scene_Manager));
            Engine.AddScene("TeenPattiGamePlay", typeof(TableScene), typeof(TableController), typeof(PopupHandler), typeof(TableGameScript), typeof(IAPPurchaser));
        }
    }
}
