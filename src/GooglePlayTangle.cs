// Stand-in for Unity IAP's generated Google Play receipt key (obfuscated "tangle" data). It holds NO
// key: Data() is empty, so CrossPlatformValidator can verify no receipt and refuses every one.
namespace UnityEngine.Purchasing.Security
{
	public class GooglePlayTangle
	{
		public static byte[] Data ()
		{
			return new byte[0];
		}
	}
}
