using UnityEngine;

[System.Serializable]
public class J_EasyTouchTemplate : MonoBehaviour {

	/// <summary>
	/// Unity creates MonoBehaviour instances itself, so keep this constructor free of setup logic.
	/// </summary>
	public J_EasyTouchTemplate()
	{
	}


	public virtual void Main() {}
}
