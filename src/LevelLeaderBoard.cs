/*
 * Holds one assignable label for a leaderboard entry and has no behavior.
 */
using UnityEngine;

public class LevelLeaderBoard : MonoBehaviour {

    public UILabel _Label;

}
