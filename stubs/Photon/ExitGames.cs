// Stand-in for the Photon client library's ExitGames.Client.Photon types that the code uses (Hashtable, OperationResponse).
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	/// <summary>Photon's property table: a dictionary whose indexer gives null for a missing key.</summary>
	public class Hashtable : Dictionary<object, object>
	{
		public Hashtable() { }
		public Hashtable(IDictionary<object, object> from) : base(from) { }

		public new object this[object key]
		{
			get { object value; return TryGetValue(key, out value) ? value : null; }
			set { base[key] = value; }
		}
	}

	/// <summary>A server's answer to an operation; a WebRPC's body is Parameters[0].</summary>
	public class OperationResponse
	{
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
	}
}
