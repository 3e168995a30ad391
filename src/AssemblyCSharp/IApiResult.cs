/*
 * Login result callback receiving string key-value pairs plus an error flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp {
	public interface IApiResult  {
		void loginResultCallBack(Dictionary<string, string> result, bool error);
	}
}
