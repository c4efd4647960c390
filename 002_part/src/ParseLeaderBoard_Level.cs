using UnityEngine;

public class ParseLeaderBoard_Level : ParseLeaderBoard {

    const string _key_of_score_passlevel = "pass";
    const string _ket_of_score_star = "star";
    const string _key_of_score_usedtime = "time";
    
    
    public ParseLeaderBoard_Level() {
        // Set before createParse so the level key replaces the base "score" key.
        _key_of_score = "level";
        _key_of_classname = "Level";
        createParse();
    }

    private string levelString(int level) {
        return "_" + level;
    }

    /// <summary>
    /// Hides the base createParse with the same body plus a log; the constructor here calls this
    /// version.
    /// </summary>
    protected void createParse() {
        _udid = ParseSave.instance.udid_and_datatime;
        _nickname = ParseSave.instance.nickname;
        if(Application.platform == RuntimePlatform.Android) {
            _os = "android";
        } else {
            _os = "pc";
        }
        Debug.Log("查找玩家信息");
    }

    protected override void createParseSuccess() {
        
    }

    private void getLeaderBoard_PassLevel() {
        
    }

    private void getLeaderBoard_Level(int level, int time) {
    }

    public void getLeaderBoard_LevelUp(int level, int time) {
    }

    public void updateAllValue() {
        getLeaderBoard_PassLevel();

        // Levels 0..15 match the 16-entry arrays in ParseSave; only passed levels are sent, with
        // their best time.
        for (int i = 0; i < 16; ++i) {
            if(GameSave.instance.getLevelState(i) == LevelState.Pass) {
                getLeaderBoard_Level(i, GameSave.instance.getTimeBest(i));
            }
        }
    }

    public void sendValueByLevelUp(int level) {
    }

}
