/*
 * Abstract base for the leaderboard classes: holds the column keys and this player's values.
 * createParse copies the id and nickname from the ParseSave singleton and sets the os value from
 * the running platform.
 */
using UnityEngine;

public abstract class ParseLeaderBoard {
    protected string _key_of_classname;

    protected const string _key_of_udid = "playerName";
    protected string _udid;
    protected const string _key_of_nickname = "nickname";
    protected string _nickname;
    protected string _key_of_score = "score";
    protected int _score;
    protected string _key_of_os = "os";
    protected string _os;

    abstract protected void createParseSuccess();

    protected void createParse() {
        _udid = ParseSave.instance.udid_and_datatime;
        _nickname = ParseSave.instance.nickname;

        if(Application.platform == RuntimePlatform.Android) {
            _os = "android";
        } else {
            _os = "pc";
        }
    }

    /// <summary>
    /// Builds a column-name suffix that is appended to a score key, e.g. level 3 gives "_3".
    /// </summary>
    protected string levelString(int level) {
        return "_" + level;
    }
}
