/*
 * Static helpers for a Unity and Photon card-game client. They spawn alert, confirm and loading
 * popups from Resources prefabs under a parent object, and parse flat JSON into string
 * dictionaries. They read string flags from GamePrefs, deal and serialize cards, write room and
 * player custom properties, and run coroutine animations. The card helpers share one static
 * 52-card deck, which shuffleCards shuffles in place and slices. getFormattedStringFromCardArray
 * writes the "type,number_type,number" text format that getCardArrayFromString and
 * getCardPairFromString parse back. Each property setter rebuilds a hashtable that carries
 * existing keys forward with the changed one, and each coroutine must be run by a MonoBehaviour
 * through StartCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// Deriving from IBaseGameScript makes this a MonoBehaviour, so the static methods can call
/// Object.Instantiate and Destroy without qualification.
/// </summary>
public class GameUtils : IBaseGameScript
{
 
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
	}

	/// <summary>
	/// Shows the confirm alert view
	/// </summary>
	/// <param name="parent">Parent object.</param>
	/// <param name="message">Message to show.</param>
    public static GameObject showConfirmAlert(GameObject parent,string message,IAlertResult callback) {
		// The prefab is loaded by name from a Resources folder. SetParent keeps the world
		// transform by default, so the popup is then moved to the parent's world x,y and given
		// unit local scale to match the parent's scaling.
		GameObject popupView    = Instantiate(Resources.Load("alert-confirm-popup")) as GameObject;

        popupView.transform.SetParent(parent.transform);
		// Vector2 converts implicitly to Vector3 with z set to 0.
		popupView.transform.position =  new Vector2(parent.transform.position.x,parent.transform.position.y);
		popupView.transform.localScale = new Vector3(1f,1f,1f);

		// The prefab must carry an AlertPopup component with messageText, btnOk and btnCancel
		// assigned, or these lines throw.
		AlertPopup popupData  = popupView.GetComponent<AlertPopup>();
		popupData.messageText.text = message;
		// Neither button closes the popup here; the callback receives the popup and must close it
		// itself, for example with hideAlert.
		popupData.btnOk.onClick.AddListener(() => {
            callback.btnAlertOkClicked(popupView);
		});
		popupData.btnCancel.onClick.AddListener(() => {
            callback.btnAlertCancelClicked(popupView);
		});
	
		// The caller keeps this reference so it can close the popup later.
		return popupView;
	}

    /// <summary>
    /// Shows the alert view
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="message">Message to show.</param>
    public static GameObject showAlert(GameObject parent, string message)
    {
        GameObject popupView = Instantiate(Resources.Load("alert-popup")) as GameObject;
        popupView.transform.SetParent(parent.transform);
        popupView.transform.position = new Vector2(parent.transform.position.x, parent.transform.position.y);
        popupView.transform.localScale = new Vector3(1f, 1f, 1f);

        AlertPopup popupData = popupView.GetComponent<AlertPopup>();
        popupData.messageText.text = message;
        // The simple alert closes itself. SetActive(false) hides it at once, because Destroy only
        // takes effect at the end of the frame.
        popupData.btnOk.onClick.AddListener(() => {
            popupView.SetActive(false);
            Destroy(popupView);
        });

        return popupView;
    }

    /// <summary>
    /// Hides and destroy the Alert view
    /// </summary>
    /// <param name="alertView">Alert view.</param>
    public static void hideAlert(GameObject alertView)
    {
        // Unity's bool conversion is false for null and for destroyed objects, so a second call
        // does nothing. So does a call after the OK button has already destroyed the alert.
        if (alertView)
        {
            alertView.SetActive(false);
            Destroy(alertView);
        }
    }

    public static GameObject showLoader(GameObject parent)
    {
        // The loader has no buttons, so hideLoader is the only way shown to remove it.
        GameObject loadingView = Instantiate(Resources.Load("loading-view")) as GameObject;
        loadingView.transform.SetParent(parent.transform);
        loadingView.transform.position = new Vector2(parent.transform.position.x, parent.transform.position.y);
        loadingView.transform.localScale = new Vector3(1f, 1f, 1f);

        return loadingView;
    }

    /// <summary>
    /// Hides and destroy the Loading view
    /// </summary>
    /// <param name="loadingView">Loading view.</param>
    public static void hideLoader(GameObject loadingView)
    {
        if (loadingView)
        {
            loadingView.SetActive(false);
            Destroy(loadingView);
        }
    }

   /// <summary>
   /// Downloads the and set image.
   /// </summary>
   /// <returns>The and set image.</returns>
   /// <param name="pictureURL">Picture UR.</param>
   /// <param name="imageView">Image view.</param>
    public static IEnumerator downloadAndSetImage(string pictureURL,Image imageView) {
        // An empty URL leaves the image untouched. A null URL throws at Length.
        if (pictureURL.Length > 0)
        {
            using WWW www = new WWW(pictureURL);
            // Yielding the WWW suspends the coroutine until the download finishes. The using
            // declaration disposes it when the coroutine ends.
            yield return www;

            Texture2D ui_texture = www.texture;
            // Create Sprite from Texture2D
            if (ui_texture != null)
            {
                // The new sprite reuses the current sprite's textureRect and pivot, so imageView
                // must already have a sprite. The downloaded texture is cut to that rect in
                // pixels: a 128x128 rect at 0,0 takes that region of the download.
                Sprite sprite = Sprite.Create(ui_texture, imageView.sprite.textureRect, imageView.sprite.pivot);
                if (sprite != null)
                {
                    imageView.sprite = sprite;
                }
            }
        }
    }

    /// <summary>
    /// Makes a dictionary from json.
    /// </summary>
    /// <returns>The from json.</returns>
    /// <param name="jsonString">Json string.</param>
    public static Dictionary<string, string> dictionaryFromJson(string jsonString)
    {
        // The input must start with an opening brace and a quote and end with a quote and a
        // closing brace, which are removed here. For example, {"name":"Ann","id":"7"} becomes
        // name":"Ann","id":"7.
        jsonString = jsonString.Remove(0, 2);
        jsonString = jsonString.Remove(jsonString.Length - 2, 2);

        // The lookahead splits only at commas followed by a quoted key and a colon. A value such
        // as "0,2_1,3" therefore stays whole, and the example above splits into name":"Ann and
        // "id":"7.
        string[] kvGroups = System.Text.RegularExpressions.Regex.Split(jsonString, ",(?=\\s*\"[^\"]*\"\\s*:)");

       Dictionary<string, string> dictionaryResult = new Dictionary<string, string>();
        for (int i = 0; i < kvGroups.Length; i++)
        {
            string kvPair = kvGroups[i];
            // A value that holds colons splits into extra parts. For key "k" and value "a:b:c",
            // the parts are k, a, b, c, and the block below rejoins b and c after a to restore
            // a:b:c.
            string[] kvGroup = kvPair.Split(":".ToCharArray());
            // Every double quote is removed, so quoted and unquoted values come out the same.
            String key = kvGroup[0].Replace("\"", string.Empty);
            String value = kvGroup[1].Replace("\"", string.Empty);
            if (kvGroup.Length > 2) {
                value = value + ":" + string.Join(":", kvGroup, 2, kvGroup.Length - 2).Replace("\"", string.Empty);
            }

            // Regex.Unescape turns escape sequences such as \n or \/ back into their characters.
            key = System.Text.RegularExpressions.Regex.Unescape(key);
            value = System.Text.RegularExpressions.Regex.Unescape(value);

            // A duplicate key makes Add throw ArgumentException. A pair with no colon has no
            // kvGroup[1], and that lookup throws.
            dictionaryResult.Add(key, value);
        }
        return dictionaryResult;
    }

    /// <summary>
    /// Determines whether is guest user
    /// </summary>
    /// <returns><c>true</c> if is guest user; otherwise, <c>false</c>.</returns>
    public static bool isGuestUser()
    {
        // The stored flag is compared to "true" without regard to case, so any other text,
        // including empty, gives false. A null value would throw at ToLower.
        string isGuest = GamePrefs.getIsGuest();
        if (isGuest.ToLower() == "true")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Determines whether is sound enabled
    /// </summary>
    /// <returns><c>true</c> if is sound enabled; otherwise, <c>false</c>.</returns>
    public static bool isSoundEnabled() {
        // Uses the same rule as isGuestUser for the sound flag.
        string isSound = GamePrefs.getIsSound();
        if (isSound.ToLower() == "true")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Determines whether is vibrate enabled
    /// </summary>
    /// <returns><c>true</c> if is vibrate enabled; otherwise, <c>false</c>.</returns>
    public static bool isVibrateEnabled()
    {
        // Uses the same rule as isGuestUser for the vibrate flag.
        string isVibrate = GamePrefs.getIsVibrate();
        if (isVibrate.ToLower() == "true")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts only the players whose PlayerState property parses to 1. Each player must hold an
    /// integer string there, or ToString or Int32.Parse throws.
    /// </summary>
    public static int getActivePlayers(PhotonPlayer[] photonPlayerList) {
        int totalActivePlayer = 0;
        for (int i = 0; i < photonPlayerList.Length; i++) {
            PhotonPlayer player = photonPlayerList[i];
            var playerState = player.customProperties["PlayerState"].ToString();
            if (Int32.Parse(playerState) == 1)
            {
                totalActivePlayer = totalActivePlayer + 1;
            }
        }
        return totalActivePlayer;
    }

    /// <summary>
    /// This one deck is shared by every call and holds cardType 0 to 3, each with numbers 2 to 14.
    /// shuffleCards reorders it in place, so its order carries over from one call to the next.
    /// </summary>
    static Card[] cards = new Card[] {
            new Card(0, 2),
            new Card(0, 3),
            new Card(0, 4),
            new Card(0, 5),
            new Card(0, 6),
            new Card(0, 7),
            new Card(0, 8),
            new Card(0, 9),
            new Card(0, 10),
            new Card(0, 14),
            new Card(0, 13),
            new Card(0, 12),
            new Card(0, 11),

            new Card(1, 2),
            new Card(1, 3),
            new Card(1, 4),
            new Card(1, 5),
            new Card(1, 6),
            new Card(1, 7),
            new Card(1, 8),
            new Card(1, 9),
            new Card(1, 10),
            new Card(1, 14),
            new Card(1, 13),
            new Card(1, 12),
            new Card(1, 11),

            new Card(2, 2),
            new Card(2, 3),
            new Card(2, 4),
            new Card(2, 5),
            new Card(2, 6),
            new Card(2, 7),
            new Card(2, 8),
            new Card(2, 9),
            new Card(2, 10),
            new Card(2, 14),
            new Card(2, 13),
            new Card(2, 12),
            new Card(2, 11),

            new Card(3, 2),
            new Card(3, 3),
            new Card(3, 4),
            new Card(3, 5),
            new Card(3, 6),
            new Card(3, 7),
            new Card(3, 8),
            new Card(3, 9),
            new Card(3, 10),
            new Card(3, 14),
            new Card(3, 13),
            new Card(3, 12),
            new Card(3, 11),
        };

    /// <summary>
    /// Deals three cards per player: 4 players take the first 12 cards of the shuffled deck. With
    /// more than 17 players, totalCards exceeds 52 and the copy throws IndexOutOfRangeException.
    /// </summary>
    public static Card[] shuffleCards(int playerCount)
    {
        var totalCards = playerCount * 3;
        shuffle(cards);
        var selected_cards = new Card[totalCards];
        for (var i = 0; i < totalCards; i++)
        {
            selected_cards[i] = cards[i];
        }

        return selected_cards;
    }

    /// <summary>
    /// Writes each card as cardType,cardNumber and joins them with underscores, with no trailing
    /// separator. Cards (0,2) and (3,14) give "0,2_3,14", and an empty array gives "".
    /// </summary>
    public static String getFormattedStringFromCardArray(Card[] arrCard)
    {
		string selectedCards = "";
        for (var i = 0; i < arrCard.Length; i++)
        {
            var card = arrCard[i];
			selectedCards = selectedCards + card.cardType +"," +card.cardNumber;
            if (i < arrCard.Length - 1)
            {
				selectedCards += "_";
            }
        }

        return selectedCards;
    }

    /// <summary>
    /// Reverses getFormattedStringFromCardArray: "0,2_3,14" gives two cards. An empty string splits
    /// into one empty part, and Int32.Parse throws on it.
    /// </summary>
    public static Card[] getCardArrayFromString(String formattedCardString) {
        char[] separator = { '_' };
        char[] separator2 = {','};
        var cardArray = formattedCardString.Split(separator);

        Card[] arrCards = new Card[cardArray.Length];

        for (var i=0; i < cardArray.Length; i++)
        {
            var kvCardString = cardArray[i];
            var kvCard = kvCardString.Split(separator2);
            arrCards[i] = new Card(Int32.Parse(kvCard[0]), Int32.Parse(kvCard[1]));
        }

        return arrCards;
    }

    /// <summary>
    /// Parses the same format into a fixed array of three. Fewer parts leave the trailing entries
    /// at their default, and more than three throw IndexOutOfRangeException.
    /// </summary>
    public static Card[] getCardPairFromString(string cardValue) {
        
        Card[] arrCards = new Card[3];
        var cardStrings = cardValue.Split("_".ToCharArray());

        for (var i = 0; i < cardStrings.Length; i++)
        {
            var kvCardString = cardStrings[i];

            var kvCard = kvCardString.Split(",".ToCharArray());
            arrCards[i] = new Card(Int32.Parse(kvCard[0]), Int32.Parse(kvCard[1]));
        }
        return arrCards;
    }

    public static PhotonPlayer getDealer(PhotonPlayer[] photonPlayerList) {
        // The int overload of Random.Range excludes its maximum, so the index runs from 0 to
        // Length-1. An empty array gives 0, and the lookup throws.
        var dealerIndex = UnityEngine.Random.Range(0, photonPlayerList.Length);
       return photonPlayerList[dealerIndex];
    }

    /// <summary>
    /// Shuffle Cards
    /// </summary>
    /// <param name="arrCards"></param>
    static void shuffle(Card[] arrCards)
    {
        // A Fisher-Yates shuffle: walking down from the last index, each slot swaps with a random
        // index from 0 to i inclusive, since i+1 is exclusive.
        for (var i = arrCards.Length - 1; i > 0; i--)
        {
            var in_swap = UnityEngine.Random.Range(0, i + 1);
            var card_swap = arrCards[i];
            arrCards[i] = arrCards[in_swap];
            arrCards[in_swap] = card_swap;
        }
    }

    public static void setGameState(int gameState, Room room) {
        // Existing properties are read from the room argument, but the result is written to
        // PhotonNetwork.room. The existing GameDealer is carried along as a string with the new
        // GameState.
        Hashtable hashMap = new Hashtable();
        var gameDealer = room.customProperties["GameDealer"];
        if (gameDealer != null)
        {
            hashMap.Add("GameDealer", gameDealer.ToString());
        }
        hashMap.Add("GameState", gameState.ToString());

		PhotonNetwork.room.SetCustomProperties(hashMap);
    }

	public static void setGameDealer(string dealer_user_id, Room room)
	{
		Hashtable hashMap = new Hashtable();
        // Mirrors setGameState: the existing GameState is carried along with the new GameDealer.
        var gameState = room.customProperties["GameState"];
        if (gameState != null)
        {
            hashMap.Add("GameState", gameState.ToString());
        }
		hashMap.Add("GameDealer", dealer_user_id);
		PhotonNetwork.room.SetCustomProperties(hashMap);
    }

	public static void setPlayerCardValue(string cardValue, PhotonPlayer photonPlayer) {
		Hashtable hashMap = new Hashtable();

		// Name, Points, Pic, UserId and PlayerState must all be set on the player, or ToString
		// throws on a missing key. All of them are re-sent as strings with the new PlayerCard.
		var userName = (photonPlayer.customProperties["Name"]).ToString();
		var userPoints = (photonPlayer.customProperties["Points"]).ToString();
		var userPicurl = (photonPlayer.customProperties["Pic"]).ToString();
		var userId = (photonPlayer.customProperties["UserId"]).ToString();
		var playerState = (photonPlayer.customProperties["PlayerState"]).ToString();

		hashMap.Add("PlayerCard", cardValue);
		hashMap.Add("Name", userName);
		hashMap.Add("Points", userPoints);
		hashMap.Add("Pic", userPicurl);
		hashMap.Add("UserId", userId);
		hashMap.Add("PlayerState", playerState);
		photonPlayer.SetCustomProperties(hashMap);
	}

	public static void setPlayerState(int playerState, PhotonPlayer photonPlayer)
    {
        Hashtable hashMap = new Hashtable();
        var userName = (photonPlayer.customProperties["Name"]).ToString();
		var userPoints = (photonPlayer.customProperties["Points"]).ToString();
        var userPicurl = (photonPlayer.customProperties["Pic"]).ToString();
		var userId = (photonPlayer.customProperties["UserId"]).ToString();
        
        // Unlike the four profile keys above, PlayerCard may be absent and is copied only when
        // present.
        var playerCard = photonPlayer.customProperties["PlayerCard"];
        if (playerCard != null)
        {
            hashMap.Add("PlayerCard", playerCard.ToString());
        }

		hashMap.Add("Name", userName);
		hashMap.Add("Points", userPoints);
		hashMap.Add("Pic", userPicurl);
		hashMap.Add("UserId", userId);
		hashMap.Add("PlayerState", playerState.ToString());
		photonPlayer.SetCustomProperties(hashMap);
    }

    /// <summary>
    /// Publishes the local player's profile from GamePrefs. PlayerCard and PlayerState are kept
    /// only if they are already set on PhotonNetwork.player.
    /// </summary>
    public static void updatePlayerProfileData() {
        Hashtable hashMap = new Hashtable();

        hashMap.Add("Name", GamePrefs.getUserName());
		hashMap.Add("Points", GamePrefs.getScore());
		hashMap.Add("Pic", GamePrefs.getUserProfilePicUrl());
		hashMap.Add("UserId", GamePrefs.getUserId());


        var playerCard = PhotonNetwork.player.customProperties["PlayerCard"];
        if (playerCard != null)
        {
            hashMap.Add("PlayerCard", playerCard.ToString());
        }

        var playerState = PhotonNetwork.player.customProperties["PlayerState"];
        if (playerState != null)
        {
            hashMap.Add("PlayerState", playerState.ToString());
        }

        PhotonNetwork.player.SetCustomProperties(hashMap, null, true);
    }

    public static String getFormattedCoinsText(long coins) {
        // "#,0" adds group separators for the current culture and shows 0 for zero: 1234567
        // becomes "1,234,567" in en-US.
        return coins.ToString("#,0");
    }

    /// <summary>
    /// Transform.Rotate takes degrees, but speed is multiplied by Deg2Rad, so a speed of 5 turns
    /// about 0.087 degrees a frame. Speed climbs by 5 each frame until speedIncrement passes 360,
    /// which happens after 73 frames at 365. From then on, speedDecrement falls by 0.5 each frame,
    /// starting from 359.5.
    /// </summary>
    public static IEnumerator rotateImageEffect(GameObject obj)
    {
        var initialTransform = obj.transform.localRotation;
        var speed = 0f;
        var speedIncrement = 0f;
        var speedDecrement = 360f;
        var rotation = 1f;
        var isRotation = true;

        while (isRotation)
        {
            obj.transform.Rotate(UnityEngine.Vector3.forward, speed * Mathf.Deg2Rad);
            speedIncrement += 5f;
            speed = speedIncrement;

            // Holds the z component of the local rotation quaternion, not an angle in degrees.
            rotation = obj.transform.localRotation.z;

            if (speedIncrement > 360f)
            {
                speedDecrement = speedDecrement - 0.5f;
                speed = speedDecrement;
                // The loop ends only once the deceleration has reached zero and the quaternion z
                // is at or below zero. The start rotation is then restored.
                if (rotation <= 0 && speedDecrement <= 0)
                {
                    isRotation = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        obj.transform.localRotation = initialTransform;
        yield return null;
    }

    public static IEnumerator rotateAndScaleImageEffect(GameObject obj) {
        // Turns a full 360 degrees about z over half a second while scaling toward 2. Once the
        // interpolated scale x reaches 1.5, the target is switched to 1 from the current scale, so
        // the object swells and then settles back.
        float duration = 0.5f; // This will be your time in seconds.

        float startRotation = obj.transform.eulerAngles.z;
        float endRotation = startRotation + 360.0f;
        float t = 0.0f;
        Vector3 startScale =  obj.transform.localScale;
        Vector3 endScale = new Vector3(2f, 2f, 2f);
        while (t < duration)
        {
            t += Time.deltaTime;
            // Mathf.Lerp clamps its factor to 1, so a last frame that overshoots the duration
            // still lands on start+360, which % 360 wraps back to the start angle.
            float zRotation = Mathf.Lerp(startRotation, endRotation, t / duration) % 360.0f;
            Vector3 finalScale = Vector3.Lerp(startScale,endScale, t / duration);

            if(finalScale.x >= 1.5f){
				startScale = obj.transform.localScale;
				endScale = new Vector3(1f, 1f, 1f);
            }

			obj.transform.eulerAngles = new Vector3(obj.transform.eulerAngles.x, obj.transform.eulerAngles.y, zRotation);
            obj.transform.localScale = finalScale;
            yield return null;
        }
    }

	/// <summary>
	/// Counts the text up from 0 to game_score in steps of game_score/30, one step every 0.1
	/// seconds. For 3000, the step is 100: it shows 0, 100, up to 3000, and then shows exactly 3000
	/// when the count passes the total.
	/// </summary>
	public static IEnumerator chipCountAnimation(Text chipsCountTxt, long game_score)
	{
		var score_increment_delta = game_score / 30; 
        // Integer division gives 0 for scores under 30, so the step is raised to 1: a score of 10
        // then takes eleven steps. A negative score shows its exact value on the first pass.
        if(score_increment_delta <= 0)
        {
            score_increment_delta = 1;
        }
		long incremental_score = 0;
		var isCountChip = true;

		while(isCountChip){
			if (incremental_score <= game_score)
			{
				chipsCountTxt.text = getFormattedCoinsText(incremental_score);
				incremental_score = incremental_score + score_increment_delta;
			}
			else if (incremental_score > game_score) {
				chipsCountTxt.text = getFormattedCoinsText(game_score);
				isCountChip = false;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	public static IEnumerator hammerPushAnimation(Image img) {
		// Lerps the z angle from its start toward 90 degrees less over 0.6 seconds, then stops one
		// frame after the duration is reached.
		float duration = 0.6f; // This will be your time in seconds.

		float startRotation = img.transform.eulerAngles.z;
		float endRotation = startRotation - 90.0f;
		float t = 0.0f;

		var isStopAnim = false;
		var isReverse = false;

		while (!isStopAnim)
		{
			if(t < duration){
				t += Time.deltaTime;
				// The C# remainder keeps the sign. From a start of 0, angles run from 0 toward
				// -90, and the final clamped value of -90 % 90 gives 0, so the image ends back at
				// 0.
				float zRotation = Mathf.Lerp(startRotation, endRotation, t/duration) % 90.0f;
				img.transform.eulerAngles = new Vector3(img.transform.eulerAngles.x, img.transform.eulerAngles.y, zRotation);
			}
			else
			{
				isStopAnim = true;
			}

			yield return null;
		}
	}

}


namespace AssemblyCSharp
{
	/// <summary>
	/// Every handler in this base for game scripts has an empty body, so a subclass overrides only
	/// the events it handles and the rest do nothing. Each event handler receives an event code,
	/// its content and the sender's ID.
	/// </summary>
	public abstract class IBaseGameScript : MonoBehaviour
	{
		public virtual void serverResult(Dictionary<string, string> result, int resultType, bool error, string msg, int errorCode)
        {
        }
		    public virtual void receivedStartMatchingPlayersEvent(byte eventCode, object content, int senderID)
        {
        }
		    public virtual void receivedSetGamePlayersEvent(byte eventCode, object content, int senderID)
        {
        }
		    public virtual void receivedStartGamePlayEvent(byte eventCode, object content, int senderID)
        {
        }								
		public virtual void receivedPlayerJoinedGameEvent(byte eventCode, object content, int senderID)
		{
		}
		public virtual void receivedPlayerLeftGameEvent(byte eventCode, object content, int senderID)
        {
        }
		public virtual void receivedPlayerTurnEvent(byte eventCode, object content, int senderID)
        {
        }
		public virtual void receivedPlayerPackEvent(byte eventCode, object content, int senderID)
		{
		}
		public virtual void receivedShuffleCardEvent(byte eventCode, object content, int senderID)
		{
		}
	}
}
