using System;

namespace AssemblyCSharp
{
	/// <summary>A playing card: suit 0-3 and number 2-14 (11 J, 12 Q, 13 K, 14 A), art at cards/{cardType}_{cardNumber}.</summary>
	[Serializable]
	public class Card
	{
		public int cardType;
		public int cardNumber;

		public Card(int cardType, int cardNumber)
		{
			this.cardType = cardType;
			this.cardNumber = cardNumber;
		}
	}
}
