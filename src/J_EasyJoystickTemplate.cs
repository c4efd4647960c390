using UnityEngine;

[System.Serializable]
public class J_EasyJoystickTemplate : MonoBehaviour {

	public J_EasyJoystickTemplate()
	{
  	}


	/// <summary>
	/// Empty by default; a subclass overriding Main supplies the joystick behaviour.
	/// </summary>
	public virtual void Main() {}
 
}
