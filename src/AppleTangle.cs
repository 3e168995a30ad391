// Stand-in for Unity IAP's generated Apple root certificate (obfuscated "tangle" data). It holds NO
// certificate: Data() is empty, so CrossPlatformValidator can verify no receipt and refuses every one.
namespace UnityEngine.Purchasing.Security
{
	public class AppleTangle
	{
		public static byte[] Data ()
		{
			return new byte[0];
		}
	}
}
