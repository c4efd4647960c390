using UnityEngine;

public class ParseLeaderBoard_MinTime : ParseLeaderBoard {
    public ParseLeaderBoard_MinTime() {
        _key_of_score = "level";
        _key_of_classname = "QtyTime";
        createParse();
    }

    /// <summary>
    /// Hides the base createParse, so _udid, _nickname and _os stay unset in this class.
    /// </summary>
    protected void createParse() {
        Debug.Log("查找最短时间列表");
    }

    protected override void createParseSuccess() {
    }

    public void getLeaderBoard_BestResult(int level) {

    }

}
