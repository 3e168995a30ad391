// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security). It verifies a receipt
// only against the key data it is given; the project's tangle stand-ins give none, so every receipt
// is refused with IAPSecurityException. No key is made here and nothing bypasses the check.
using System;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException (string message) : base (message) { }
	}

	public interface IPurchaseReceipt
	{
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	public class CrossPlatformValidator
	{
		readonly byte[] googlePublicKey, appleRootCert;

		public CrossPlatformValidator (byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
			this.googlePublicKey = googlePublicKey;
			this.appleRootCert = appleRootCert;
		}

		public IPurchaseReceipt[] Validate (string unityIAPReceipt)
		{
			string store;
			try { store = (string)JObject.Parse (unityIAPReceipt)["Store"]; }
			catch (Exception) { throw new IAPSecurityException ("Invalid receipt data"); }
			byte[] key = store == GooglePlay.Name ? googlePublicKey : store == AppleAppStore.Name ? appleRootCert : null;
			if (key == null)
				throw new IAPSecurityException ("Store not supported: " + store);
			if (key.Length == 0)
				throw new IAPSecurityException ("No key data for " + store + ": the receipt cannot be verified");
			// Signature checking against real key data is beyond this stand-in: refuse rather than accept.
			throw new IAPSecurityException ("Receipt signature cannot be verified");
		}
	}
}
