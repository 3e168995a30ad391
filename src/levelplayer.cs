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


     string _conString = DatabaseSettings.ConnectionString;


    void Start ()
    {
        PlayerDataModel playerData = PlayerConfig.GetPlayerData();
        string userId = playerData.UserID;

        string totalWins = string.Empty;
        using SqlConnection connection = new SqlConnection(_conString);
        using SqlConnection connection2 = new SqlConnection(_conString);
        using SqlConnection connection3 = new SqlConnection(_conString);
        string variationWins = string.Empty;
         connection.Open();
         SqlCommand sqlCommand1 = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@userId",connection);
        sqlCommand1.Parameters.AddWithValue("@userId", userId ?? string.Empty);
        SqlDataReader sqlDataReader1 = sqlCommand1.ExecuteReader();
        while (sqlDataReader1.Read())
        {
            totalWins = sqlDataReader1["WinnerUserId"].ToString();
            totalWin.text = totalWins;
        }
        connection.Close();

        string normalGameType = "normal_table11";
        connection2.Open();
        SqlCommand sqlCommand3 = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@userId and GameType<>@gameType", connection2);
        sqlCommand3.Parameters.AddWithValue("@userId", userId ?? string.Empty);
        sqlCommand3.Parameters.AddWithValue("@gameType", normalGameType);
        SqlDataReader sqlDataReader2 = sqlCommand3.ExecuteReader();
        while (sqlDataReader2.Read())
        {
             variationWins = sqlDataReader2["WinnerUserId"].ToString();
             totalVariation.text = variationWins;
            Debug.Log("gkjfdhgfdglk" + variationWins);
        }
        connection2.Close();

        connection3.Open();
        SqlCommand sqlCommand = new SqlCommand("SELECT sum(PotValue) as WinnerUserId from tbl_GameMaster where WinnerUserId=@userId ", connection3);
        sqlCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);
        SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
        while (sqlDataReader.Read())
        {

            WonPots = sqlDataReader["WinnerUserId"].ToString();
        }
        Debug.Log("PotValue---"+WonPots);
        connection3.Close();

        if (string.IsNullOrEmpty(WonPots))
        {
            WonPots = "0";
        }

        if (Convert.ToInt64(WonPots) <= 1000)
        {
            currentStatus.text = "Bronze";
            Debug.Log("currentStatus" + currentStatus.text);
            nextStatus.text = "Silver";
            Debug.Log("nextStatus" + nextStatus.text);
            change.value	 = Convert.ToInt32(WonPots);
            print("jorinkkkk  " + change.value);
            change.value = Convert.ToInt32(WonPots);
            levelcheck.text = Convert.ToString(WonPots);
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
            change.value = Convert.ToInt64(WonPots);
        }
    }
}
