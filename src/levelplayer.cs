/*
 * On Start, takes the current player's id from PlayerConfig and runs three queries against
 * tbl_GameMaster on separate connections: total wins, wins whose GameType is not normal_table11,
 * and the sum of PotValue over wins. The two counts go straight into text fields. The pot sum
 * picks the current and next rank labels and the slider value in 1000-wide bands.
 */
using System;
using System.Data.SqlClient;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class levelplayer : MonoBehaviour {
    string WonPots;
    public Slider change;
    public Text totalWin;
    
    public Text totalVariation;
    public Text currentStatus;
    public Text nextStatus;
    public Text levelcheck;


     /// <summary>
     /// Read when the component instance is constructed, before Start runs.
     /// </summary>
     string _conString = DatabaseSettings.ConnectionString;


    void Start ()
    {
        PlayerDataModel playerData = PlayerConfig.GetPlayerData();
        string userId = playerData.UserID;

        // The using declarations dispose all three connections when Start returns, in addition to
        // the explicit Close calls.
        string totalWins = string.Empty;
        using SqlConnection winsConnection = new SqlConnection(_conString);
        using SqlConnection variationWinsConnection = new SqlConnection(_conString);
        using SqlConnection wonPotsConnection = new SqlConnection(_conString);
        string variationWins = string.Empty;
         winsConnection.Open();
         SqlCommand winsCommand = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@userId",winsConnection);
        // A null UserID is sent as an empty string instead of DBNull.
        winsCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);
        SqlDataReader winsReader = winsCommand.ExecuteReader();
        // An aggregate COUNT returns exactly one row, so with no wins the text shows "0".
        while (winsReader.Read())
        {
            totalWins = winsReader["WinnerUserId"].ToString();
            totalWin.text = totalWins;
        }
        winsConnection.Close();

        // Wins in any other GameType count as variation wins.
        string normalGameType = "normal_table11";
        variationWinsConnection.Open();
        SqlCommand variationWinsCommand = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@userId and GameType<>@gameType", variationWinsConnection);
        variationWinsCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);
        variationWinsCommand.Parameters.AddWithValue("@gameType", normalGameType);
        SqlDataReader variationWinsReader = variationWinsCommand.ExecuteReader();
        while (variationWinsReader.Read())
        {
             variationWins = variationWinsReader["WinnerUserId"].ToString();
             totalVariation.text = variationWins;
            Debug.Log("gkjfdhgfdglk" + variationWins);
        }
        variationWinsConnection.Close();

        wonPotsConnection.Open();
        // The sum is aliased WinnerUserId, the same column name the reads below use.
        SqlCommand wonPotsCommand = new SqlCommand("SELECT sum(PotValue) as WinnerUserId from tbl_GameMaster where WinnerUserId=@userId ", wonPotsConnection);
        wonPotsCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);
        SqlDataReader wonPotsReader = wonPotsCommand.ExecuteReader();
        while (wonPotsReader.Read())
        {

            // SUM over no rows returns NULL. DBNull converts to an empty string, and the check
            // below then turns that into "0".
            WonPots = wonPotsReader["WinnerUserId"].ToString();
        }
        Debug.Log("PotValue---"+WonPots);
        wonPotsConnection.Close();

        if (string.IsNullOrEmpty(WonPots))
        {
            WonPots = "0";
        }

        // Bands: up to 1000 is Bronze, then Silver, Gold, Daimond and Platinum for each further
        // 1000, and Royal above 5000. For example, "2500" selects Gold with next Daimond and sets
        // the slider to 2500. Negative sums fall into the first band.
        if (Convert.ToInt64(WonPots) <= 1000)
        {
            currentStatus.text = "Bronze";
            Debug.Log("currentStatus" + currentStatus.text);
            nextStatus.text = "Silver";
            Debug.Log("nextStatus" + nextStatus.text);
            // The Slider clamps value to its own min and max, so its configured range decides how
            // full the bar looks.
            change.value	 = Convert.ToInt32(WonPots);
            print("jorinkkkk  " + change.value);
            change.value = Convert.ToInt32(WonPots);
            // Only the first band writes the raw sum into levelcheck.
            levelcheck.text = WonPots;
        }

        else if (Convert.ToInt64(WonPots) > 1000 && Convert.ToInt64(WonPots) <= 2000)
        {
            currentStatus.text = "Silver";
            Debug.Log("currentStatus" + currentStatus.text);
            nextStatus.text = "Gold";
            Debug.Log("nextStatus" + nextStatus.text);
            change.value = Convert.ToInt32(WonPots);
            print("jorin  " + change.value);
            change.value = Convert.ToInt32(WonPots);
          
        }

        else if (Convert.ToInt64(WonPots) > 2000 && Convert.ToInt64(WonPots) <= 3000)
        {
            currentStatus.text = "Gold";
            Debug.Log("currentStatus" + currentStatus.text);
            nextStatus.text = "Daimond";
            Debug.Log("nextStatus" + nextStatus.text);
            change.value = Convert.ToInt32(WonPots);
            print("jorin  " + change.value);
            change.value = Convert.ToInt32(WonPots);
            
        }

        else if (Convert.ToInt64(WonPots) > 3000 && Convert.ToInt64(WonPots) <= 4000)
        {
            currentStatus.text = "Daimond";
            Debug.Log("currentStatus" + currentStatus.text);
            nextStatus.text = "Platinum";
            Debug.Log("nextStatus" + nextStatus.text);
            change.value = Convert.ToInt32(WonPots);
            print("jorin  " + change.value);
            change.value = Convert.ToInt32(WonPots);

        }

        else if (Convert.ToInt64(WonPots) > 4000 && Convert.ToInt64(WonPots) <= 5000)
        {
            currentStatus.text = "Platinum";
            Debug.Log("currentStatus" + currentStatus.text);
            nextStatus.text = "Royal";
            Debug.Log("nextStatus" + nextStatus.text);
            change.value = Convert.ToInt32(WonPots);
            print("jorin  " + change.value);
            change.value = Convert.ToInt32(WonPots);

        }

        else
        {
            currentStatus.text = "Royal";
            nextStatus.text = "Royal";
            // Above 5000 both labels read Royal, and the long value is converted implicitly to the
            // slider's float.
            change.value = Convert.ToInt64(WonPots);
        }
    }
}
