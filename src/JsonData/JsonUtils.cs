/*
 * Defines the shapes of JSON answers and reads them with Unity's JsonUtility, which fills public
 * fields whose names match the JSON keys and leaves unmatched fields at their defaults. Each class
 * with CreateFromJSON hands its text straight to JsonUtility.FromJson for its own type. The other
 * classes are read only as elements of arrays in the outer answers: for example, GetBuyPlan and
 * VipClubPojo inside PlanPurchagePojo, and GetScorePojo and BonusData inside CommonUserData. Most
 * amounts are strings, so callers parse them. JsonHelper covers answers whose top level is an
 * array.
 */
using System;
using UnityEngine;

namespace JsonData
{
	/// <summary>
	/// The WebRPC answers' shapes (Unity JsonUtility rules: public fields, no properties).
	/// Callers name them through "using static JsonData.JsonUtils;".
	/// </summary>
	public class JsonUtils
	{
		/// <summary>The profile as CreateProfile answers it: PlayerDataModel's fields, the score as Points.</summary>
		[Serializable]
		public class UserPojo : AssemblyCSharp.PlayerDataModel
		{
			/// <summary>
			/// The score arrives here as Points, beside the fields inherited from PlayerDataModel,
			/// and JsonUtility fills inherited serialized fields from the same JSON object.
			/// </summary>
			public string Points;
			public bool AlreadyPlaying;
			public string LogoutMsg;
			public static UserPojo CreateFromJSON(string json)
			{
				// A malformed text makes FromJson throw, but a well-formed answer with missing or
				// misspelt keys still returns an object whose fields keep their defaults. Callers
				// can only tell a missing field by checking it.
				return JsonUtility.FromJson<UserPojo>(json);
			}
		}

		[Serializable]
		public class GetScorePojo
		{
			public string PlayerId;
			public string Name;
			public string Points;
			public string Hammer;
			public string TableCoin;
			public string CoinLength;
			public string ValidChal;
			public static GetScorePojo CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<GetScorePojo>(json);
			}
		}

		[Serializable]
		public class StartGamePojo
		{
			public string GameId;
			public static StartGamePojo CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<StartGamePojo>(json);
			}
		}

		[Serializable]
		public class BotPojo
		{
			public string UserID;
			public string UserName;
			public string Points;
			public string Hammer;
			public string ProfilePicUrl;
			public static BotPojo CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<BotPojo>(json);
			}
		}

		[Serializable]
		public class GetBuyPlan
		{
			public string PlanId;
			public string StoreKey;
			public string PlanPrice;
			public string TotalCoins;
			public string TotalHammer;
			public string Extra;
		}

		[Serializable]
		public class VipPlanDetail
		{
			public string Amt;
		}

		[Serializable]
		public class VipClubPojo
		{
			/// <summary>
			/// Nested arrays work only because VipPlanDetail and VipClubPojo are also
			/// [Serializable]; without the attribute JsonUtility would skip the field.
			/// </summary>
			public VipPlanDetail[] PlanDetail;
			public string CoinLimit;
			public string ContactNo;
		}

		[Serializable]
		public class PlanPurchagePojo
		{
			/// <summary>
			/// NormalPlan and VipPlan are read from one answer, so a single CreateFromJSON call
			/// yields both lists of plans.
			/// </summary>
			public GetBuyPlan[] NormalPlan;
			public VipClubPojo[] VipPlan;
			public static PlanPurchagePojo CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<PlanPurchagePojo>(json);
			}
		}

		[Serializable]
		public class IAPDataPojo
		{
			public string PlanId;
			public string ReceptDetail;
		}

		[Serializable]
		public class CreatePrivateTable
		{
			public string TableCode;
			public string Exists;
			public static CreatePrivateTable CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<CreatePrivateTable>(json);
			}
		}

		[Serializable]
		public class RefrralCodeData
		{
			public string Status;
			public string OfferCoins;
			public string OfferHammer;
			public string TotalCoins;
			public string TotalHammer;
			public static RefrralCodeData CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<RefrralCodeData>(json);
			}
		}

		[Serializable]
		public class InboxData
		{
			public string Id;
			public string Msg;
		}

		[Serializable]
		public class InviteData
		{
			public string RefferCode;
			public string InviteeCoins;
			public string InviteeHammer;
			public string InvitorCoins;
			public static InviteData CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<InviteData>(json);
			}
		}

		[Serializable]
		public class BonusData
		{
			public string CurrentDate;
			public string UpComingRedeemOn;
			public string BonusCoins;
			public string BonusHammer;
			public string TotalCoins;
			public string TotalHammer;
			public static BonusData CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<BonusData>(json);
			}
		}

		[Serializable]
		public class SignUpBenefit
		{
			public string FacebookPoint;
			public string MaxCoinLength;
			public string CurrentVersion;
			public static SignUpBenefit CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<SignUpBenefit>(json);
			}
		}

		[Serializable]
		public class ChattingMessage
		{
			public string Message;
		}

		[Serializable]
		public class ChattingMessagemain
		{
			public static ChattingMessagemain CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<ChattingMessagemain>(json);
			}
		}

		/// <summary>One table's limits as getGameTableRules answers them (the fields of AssemblyCSharp.TableRules).</summary>
		[Serializable]
		public class PotInfo
		{
			public string BootAmt;
			public string MaxBlind;
			public string MaxChaal;
			/// <summary>
			/// MaxPot is an int while the other limits are strings, so this field is the only one
			/// in the class that needs no parsing. It reads a JSON number, not quoted text.
			/// </summary>
			public int MaxPot;
		}

		[Serializable]
		public class TablePotInfo
		{
			/// <summary>
			/// The key is Items, the same name JsonHelper's wrapper uses. An answer shaped as
			/// {"Items":[...]} can be read either way.
			/// </summary>
			public PotInfo[] Items;
			public static TablePotInfo CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<TablePotInfo>(json);
			}
		}

		[Serializable]
		public class UpdateDeviceToken
		{
			public static UpdateDeviceToken CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<UpdateDeviceToken>(json);
			}
		}

		[Serializable]
		public class GiftPojo
		{
			public string OfferMessage;
			public string OfferCoins;
			public string OfferHammer;
			public string TotalCoins;
			public string TotalHammer;
			public static GiftPojo CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<GiftPojo>(json);
			}
		}

		[Serializable]
		public class AvtarPojo
		{
			public string Image;
			public static AvtarPojo CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<AvtarPojo>(json);
			}
		}

		[Serializable]
		public class AvtarData
		{
			public static AvtarData CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<AvtarData>(json);
			}
		}

		/// <summary>A table type's rules in defaultuserdata (InfoPopup reads them by index).</summary>
		[Serializable]
		public class TableRulePojo
		{
			public string BootAmount;
			public string MaxBlind;
			public string MaxChaal;
			public string MaxPot;
		}

		[Serializable]
		public class CommonUserDataPojo
		{
			public SignUpBenefit[] signupbenefit;
			/// <summary>
			/// Both arrays come from the same defaultuserdata object. The position of a rule in
			/// tablerules is what identifies its table type, so the order sent must be kept.
			/// </summary>
			public TableRulePojo[] tablerules;
			public static CommonUserDataPojo CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<CommonUserDataPojo>(json);
			}
		}

		[Serializable]
		public class CommonUserData
		{
			/// <summary>
			/// Every section of this answer is an array, even where one record is expected, so
			/// readers take an element such as Score[0].
			/// </summary>
			public GetScorePojo[] Score;
			public BonusData[] bonustime;
			public InviteData[] invitedate;
			public GiftPojo[] redeemoffer;
			public AvtarPojo[] AvatarImage;
			public static CommonUserData CreateFromJSON(string json)
			{
				return JsonUtility.FromJson<CommonUserData>(json);
			}
		}

		[Serializable]
		public class CommonBonusPojo
		{
			public string BonusCoins;
			public string BonusHammer;
			public string TotalCoins;
			public string TotalHammer;
		}
	}

	/// <summary>JsonUtility can't read a bare array: the caller wraps it as {"Items":[...]}.</summary>
	public static class JsonHelper
	{
		[Serializable]
		class Wrapper<T>
		{
			/// <summary>
			/// The key in the text must be spelt exactly Items for this field to be filled.
			/// </summary>
			public T[] Items;
		}

		/// <summary>
		/// With T as InboxData, the text {"Items":[{"Id":"1","Msg":"hi"}]} gives a one-element
		/// array whose Id is "1". A bare [...] is not a JSON object JsonUtility can read, so the
		/// caller must add the wrapper first.
		/// </summary>
		public static T[] FromJson<T>(string json)
		{
			return JsonUtility.FromJson<Wrapper<T>>(json).Items;
		}
	}
}
