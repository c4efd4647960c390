/*
 * Lazily created front for the two leaderboard objects that survives scene loads. Start builds
 * both objects, and each public call forwards to them. Until Start has run the fields are null and
 * every call does nothing.
 */
using UnityEngine;

public class ParseManager : MonoBehaviour {

    ParseLeaderBoard_Level _LeaderBoard_Level;
    ParseLeaderBoard_MinTime _LeaderBoard_MinTime;

    bool _isLevelScene = false;
    public bool isLevelScene {
        get { return _isLevelScene; }
        set { _isLevelScene = value; }
    }

    static ParseManager _instance = null;
    public static ParseManager instance {
        get {
            Debug.Log("_instance = " + _instance);

            if(_instance == null) {
                _instance = new GameObject("ParseManager").AddComponent<ParseManager>();
            }
            // Runs on every access, so the object is kept across scene loads however the getter is
            // reached.
            DontDestroyOnLoad(_instance);
            return _instance;
        }
    }

    void Start() {
        _LeaderBoard_Level = new ParseLeaderBoard_Level();
        _LeaderBoard_MinTime = new ParseLeaderBoard_MinTime();

    }

    /// <summary>
    /// After a level is passed, resends the totals and this level's best time, then asks for the
    /// level's lowest time on the server.
    /// </summary>
    public void sendValueByLevelUp(int level) {
        if(_LeaderBoard_Level != null) {
            _LeaderBoard_Level.sendValueByLevelUp(level);
        }

        if(_LeaderBoard_MinTime != null) {
            _LeaderBoard_MinTime.getLeaderBoard_BestResult(level);
        }
    }

    /// <summary>
    /// The share of players beaten arrives later in ParseSave, through getBeatout_pre, not as a
    /// return value.
    /// </summary>
    public void getBeadOut_Pre( int level, int time ) {
        if(_LeaderBoard_Level != null) {
            _LeaderBoard_Level.getLeaderBoard_LevelUp(level, time);
        }
    }
    
    public void updateAllValue() {
        if(_LeaderBoard_Level != null) {
            _LeaderBoard_Level.updateAllValue();
        }
    }

}
