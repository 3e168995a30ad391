using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	public static class CommonUtils
	{
		/// <summary>Chips in words, Indian style: below 1000 as they are, then K (thousand), L (lakh), Cr (crore), two decimals at most (cut, not rounded).</summary>
		public static string getCoinsInWord(decimal Coins)
		{
			if (Coins >= 10000000)
				return Short(Coins / 10000000) + "Cr";
			if (Coins >= 100000)
				return Short(Coins / 100000) + "L";
			if (Coins >= 1000)
				return Short(Coins / 1000) + "K";
			return Short(Coins);
		}

		static string Short(decimal Value)
		{
			return (Math.Truncate(Value * 100) / 100).ToString("0.##", CultureInfo.InvariantCulture);
		}

		/// <summary>A whole amount with thousands separators: 150000 -> "150,000".</summary>
		public static string FormatScore(decimal Score)
		{
			return Score.ToString("#,0", CultureInfo.InvariantCulture);
		}

		public static string FormatScore(string Score)
		{
			return FormatScore(Convert.ToDecimal(Score, CultureInfo.InvariantCulture));
		}

		/// <summary>Downloads the picture at Url into Image (a coroutine for Owner to run).</summary>
		public static IEnumerator SetImageFromURL(MonoBehaviour Owner, string Url, Image Image)
		{
			return GameUtils.downloadAndSetImage(Url, Image);
		}
	}
}
