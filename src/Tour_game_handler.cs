using UnityEngine;

/// <summary>
/// Choices that live across scenes: how the login scene asks for the profile (InsertType, tempEmail),
/// the game kind and amount (Casual/Tournament) and the room name picked in the lobby.
/// </summary>
public class Tour_game_handler : MonoBehaviour
{
    public static Tour_game_handler instance;
    public string InsertType;
    public string tempEmail;
    public string GameType_name;
    public int Game_amount;
    public string GameRoomName;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
