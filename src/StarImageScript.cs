/*
 * Stores one callback that OnAnimEndEvent invokes when it is set. A new one replaces the old.
 */
using UnityEngine;

public class StarImageScript : MonoBehaviour
{
	public delegate void AnimEnd();

	private AnimEnd animEndDelegate;

	public void SetAnimEndDelegate(AnimEnd animEnd)
	{
		this.animEndDelegate = animEnd;
	}

	public void OnAnimEndEvent()
	{
		if (this.animEndDelegate != null)
		{
			this.animEndDelegate();
		}
	}
}
