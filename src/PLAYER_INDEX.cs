using UnityEngine;

[System.Serializable]
public class PLAYER_INDEX  {

 	public PLAYER_INDEX()
	{

	}

	[System.NonSerialized]
	public const int player1 = 100;
	/// <summary>
	/// Derived from player1: 100 + 100 = 200, keeping the two offsets 100 apart.
	/// </summary>
	[System.NonSerialized]
	public const int player2 = player1 + 100;
}
