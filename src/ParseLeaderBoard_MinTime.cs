/*
 * Reads the lowest time stored for a level in the "QtyTime" class and hands it to ParseSave. The
 * query runs asynchronously, so the stored value changes only after the server answers.
 */
using UnityEngine;
using Parse;

public class ParseLeaderBoard_MinTime : ParseLeaderBoard {
    const string _key_of_time = "time";

    public ParseLeaderBoard_MinTime() {
        _key_of_score = "level";
        _key_of_classname = "QtyTime";
        createParse();
    }

    /// <summary>
    /// Hides the base createParse, so the constructor only logs and never reads ParseSave or fills
    /// the player fields.
    /// </summary>
    protected void createParse() {
        Debug.Log("查找最短时间列表");
    }

    protected override void createParseSuccess() {
    }

    // Reads the level's lowest time on the server's list into ParseSave.
    public void getLeaderBoard_BestResult(int level) {
        ParseObject.GetQuery(_key_of_classname).WhereEqualTo(_key_of_score, level).OrderBy(_key_of_time)
            .FirstOrDefaultAsync().ContinueWith(t => {
                // No row for the level leaves ParseSave's value as it was.
                if(t.Result != null) {
                    ParseSave.instance.setMinTime_of_level(level, t.Result.Get<int>(_key_of_time));
                }
            });
    }

}
