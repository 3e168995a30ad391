using UnityEngine;

/// <summary>
/// Choices that live across scenes: how the login scene asks for the profile (InsertType, tempEmail),
/// the game kind and amount (Casual/Tournament) and the room name picked in the lobby.
/// </summary>
public class Tour_game_handler : MonoBehaviour
{
    static Tour_game_handler Instance;
    public string InsertType;
    public string tempEmail;
    public string GameType_name;
    public int Game_amount;
    public string GameRoomName;

    public static Tour_game_handler instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = new GameObject("Tour_game_handler").AddComponent<Tour_game_handler>();
                DontDestroyOnLoad(Instance.gameObject);
            }
            return Instance;
        }
    }
}
