using UnityEngine;

/* 1 Player / 2 Player 여부를 정의하는 Enum */
[System.Serializable]
public enum GamePlayerNumberMode
{
	Single,		/* 1 Player */
	Double,		// 2 player
};
[System.Serializable]
public enum PLAYERNUM
{
	/// <summary>
	/// Player_1 is 0 and Player_2 is 1, unlike the PLAYER_INDEX offsets of 100 and 200.
	/// </summary>
	Player_1,
	Player_2,
}
