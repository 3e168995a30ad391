/*
 * Login result callback receiving string key-value pairs, without an error flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp {
	public interface IUserLoginResult  {
		void loginResultCallBack(Dictionary<string, string> result);
	}
}
