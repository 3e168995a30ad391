using UnityEngine;

public class StarImageScript : MonoBehaviour
{
	public delegate void AnimEnd();

	private StarImageScript.AnimEnd animEndDelegate;

	public void SetAnimEndDelegate(StarImageScript.AnimEnd animEnd)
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
