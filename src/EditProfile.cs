/*
 * Lets the player pick one of four fixed avatar pictures or change their name. Each change is
 * written straight to the player's UserProfileTbl row, found by the saved UserID, over a
 * SqlConnection. Each avatar button sets picUrl and runs a parameterized UPDATE of the Pic column.
 * It then starts LoadPic, which downloads that same URL into the RawImage preview. Save updates
 * the Name column only when the input is non-empty, and it then loads build-index scene 2 either
 * way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Data.SqlClient;
using UnityEngine.SceneManagement;

public class EditProfile : MonoBehaviour
{
    public Button btnClose;
    public RawImage img;
    public InputField name;
    /// <summary>
    /// The connection string is read once, when this component is created.
    /// </summary>
    string _conString = DatabaseSettings.ConnectionString;
    /// <summary>
    /// Holds the avatar URL last chosen. LoadPic reads it before its first yield, so each download
    /// uses the URL set just before StartCoroutine.
    /// </summary>
    string picUrl = string.Empty;
    // Use this for initialization
    void Start()
    {
        btnClose.onClick.AddListener(HidePopup);
    }

    void Awake()
    {
        // Replaces any img assigned in the inspector with the RawImage on this same object.
        // LoadPic needs it non-null, so the preview must live on the popup's own GameObject.
        img = this.gameObject.GetComponent<RawImage>();
    }

    public void ShowSettingPopup()
    {
        this.gameObject.SetActive(true);
    }


    /// <summary>
    /// Stores avatar 01 for the current user. A null UserID becomes an empty string, which only
    /// matches a row whose UserId is empty. If Open or ExecuteNonQuery throws, the exception
    /// propagates and LoadPic never starts. The using declaration disposes the connection when the
    /// method exits.
    /// </summary>
    public void Btn1() {
        SoundManager.instance.StartAudioClickSound();
        Debug.Log("01.jpg");
        AssemblyCSharp.PlayerDataModel PlayerData = AssemblyCSharp.PlayerConfig.GetPlayerData();
        string UserID = PlayerData.UserID;
        using SqlConnection sqlcon = new SqlConnection(_conString);
        Debug.Log("UserIdinsert " + UserID);
        picUrl = "http://avatars.example/uploads/avatar/01.jpg"; 
        sqlcon.Open();
        string query = "update UserProfileTbl set Pic=@Pic where UserId=@UserId";
        SqlCommand command = new SqlCommand(query, sqlcon);
        command.Parameters.AddWithValue("@Pic", picUrl);
        command.Parameters.AddWithValue("@UserId", UserID ?? string.Empty);
        command.ExecuteNonQuery();
        print("sucessfully update Pic ");
        sqlcon.Close();
        StartCoroutine(LoadPic());
    }
    /// <summary>
    /// Same steps as Btn1, storing and previewing avatar 02.
    /// </summary>
    public void Btn2()
    {
        SoundManager.instance.StartAudioClickSound();
        Debug.Log("acbcf");
        AssemblyCSharp.PlayerDataModel PlayerData = AssemblyCSharp.PlayerConfig.GetPlayerData();
        string UserID = PlayerData.UserID;
        using SqlConnection sqlcon = new SqlConnection(_conString);
        picUrl = "http://avatars.example/uploads/avatar/02.jpg";
        sqlcon.Open();
        string query = "update UserProfileTbl set Pic=@Pic where UserId=@UserId";
        SqlCommand command = new SqlCommand(query, sqlcon);
        command.Parameters.AddWithValue("@Pic", picUrl);
        command.Parameters.AddWithValue("@UserId", UserID ?? string.Empty);
        command.ExecuteNonQuery();
        print("sucessfully update Pic ");
        sqlcon.Close();
        StartCoroutine(LoadPic());
    }
    /// <summary>
    /// Same steps as Btn1, storing and previewing avatar 03.
    /// </summary>
    public void Btn3() {
        SoundManager.instance.StartAudioClickSound();
        AssemblyCSharp.PlayerDataModel PlayerData = AssemblyCSharp.PlayerConfig.GetPlayerData();
        string UserID = PlayerData.UserID;
        using SqlConnection sqlcon = new SqlConnection(_conString);
        picUrl = "http://avatars.example/uploads/avatar/03.jpg";
        sqlcon.Open();
        string query = "update UserProfileTbl set Pic=@Pic where UserId=@UserId";
        SqlCommand command = new SqlCommand(query, sqlcon);
        command.Parameters.AddWithValue("@Pic", picUrl);
        command.Parameters.AddWithValue("@UserId", UserID ?? string.Empty);
        command.ExecuteNonQuery();
        print("sucessfully update Pic ");
        sqlcon.Close();
        StartCoroutine(LoadPic());
    }
    /// <summary>
    /// Same steps as Btn1, storing and previewing avatar 04.
    /// </summary>
    public void Btn4()
    {
        SoundManager.instance.StartAudioClickSound();
        AssemblyCSharp.PlayerDataModel PlayerData = AssemblyCSharp.PlayerConfig.GetPlayerData();
        string UserID = PlayerData.UserID;
        using SqlConnection sqlcon = new SqlConnection(_conString);
        picUrl = "http://avatars.example/uploads/avatar/04.jpg";
        sqlcon.Open();
        string query = "update UserProfileTbl set Pic=@Pic where UserId=@UserId";
        SqlCommand command = new SqlCommand(query, sqlcon);
        command.Parameters.AddWithValue("@Pic", picUrl);
        command.Parameters.AddWithValue("@UserId", UserID ?? string.Empty);
        command.ExecuteNonQuery();
        print("sucessfully update Pic ");
        sqlcon.Close();
        StartCoroutine(LoadPic());
    }
    public void HidePopup()
    {
        this.gameObject.SetActive(false);
        this.PostNotification("HideMainOverlay");
    }

    /// <summary>
    /// Waits until the download completes, then replaces the preview texture with the downloaded
    /// image.
    /// </summary>
    IEnumerator LoadPic()
    {
        Debug.Log("pic" + picUrl);
        WWW www = new WWW(picUrl);
        yield return www;
        img.texture = www.texture;
    }
    /// <summary>
    /// The parameters are bound even for an empty name, but the UPDATE only runs when the input has
    /// text.
    /// </summary>
    public void Save()
    {
        SoundManager.instance.StartAudioClickSound();
        AssemblyCSharp.PlayerDataModel PlayerData = AssemblyCSharp.PlayerConfig.GetPlayerData();
        string UserID = PlayerData.UserID;
        using SqlConnection sqlcon = new SqlConnection(_conString);
        sqlcon.Open();
        string query = "update UserProfileTbl set Name=@Name where UserId=@UserId";
        SqlCommand command = new SqlCommand(query, sqlcon);
        command.Parameters.AddWithValue("@Name", name.text ?? string.Empty);
        command.Parameters.AddWithValue("@UserId", UserID ?? string.Empty);
        if (!string.IsNullOrEmpty(name.text))
            command.ExecuteNonQuery();
        print("succes.............00000000000000000000000000000000000000111111");
        sqlcon.Close();
        // Leaves this scene for build index 2 whether or not the name was written.
        SceneManager.LoadScene(2);
    }
}
