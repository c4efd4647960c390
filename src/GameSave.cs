using UnityEngine;

public enum LevelState {
    Locked,
    Unlock,
    Pass,
}

/// <summary>
/// Plain singleton, like ParseSave; the constructor loads each level's state, stars and best time
/// from PlayerPrefs on first access to instance.
/// </summary>
public class GameSave {

    public const LevelState LevelState_Locked = LevelState.Locked;

    private LevelState[] mLevelState = new LevelState[16];
    private int[] mStar = new int[16];
    private int[] mTimeBest = new int[16];

    GameSave() {
        // Level 0 is open from the start; the others stay locked until a save says otherwise.
        for(int i = 0; i < 16; ++i) {
            mLevelState[i] = (LevelState)PlayerPrefs.GetInt(
                "level_state" + i,
                (int)( i == 0 ? LevelState.Unlock : LevelState.Locked )
                );
            mStar[i] = PlayerPrefs.GetInt("level_star" + i, 0);
            mTimeBest[i] = PlayerPrefs.GetInt("level_time" + i, 0);
        }
    }

    static GameSave _instance = null;
    public static GameSave instance {
        get {
            if(_instance == null) {
                _instance = new GameSave();
            }
            return _instance;
        }
    }

    public LevelState getLevelState(int level) {
        return mLevelState[level];
    }

    public int getStar(int level) {
        return mStar[level];
    }

    public int getTimeBest(int level) {
        return mTimeBest[level];
    }
}
