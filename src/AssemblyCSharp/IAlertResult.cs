/*
 * Callbacks for an alert's OK and Cancel buttons, each receiving a GameObject.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public interface IAlertResult  {
		void btnAlertOkClicked(GameObject gameObj);
		void btnAlertCancelClicked(GameObject gameObj);
	}
}
