using UnityEngine;

[System.Serializable]
public class J_EasyButtonTemplate : MonoBehaviour {

	public J_EasyButtonTemplate()
	{

	}

 
	/// <summary>
	/// Empty by default; a subclass overriding Main supplies the button behaviour.
	/// </summary>
	public virtual void Main() {}
}
