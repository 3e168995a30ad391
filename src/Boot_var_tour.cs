/*
 * On every enable, sets Tour_game_handler's shared instance to the Tournament game type with this
 * object's Game_amt.
 */
using UnityEngine;

public class Boot_var_tour : MonoBehaviour {

    public int Game_amt;

    void OnEnable()
    {
        
        Tour_game_handler.instance.GameType_name = "Tournament";
        Tour_game_handler.instance.Game_amount = Game_amt;
    }
}
