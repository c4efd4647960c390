using UnityEngine;
using Parse;
using System.Threading.Tasks;

public class ParseLeaderBoard_Level : ParseLeaderBoard {

    const string _key_of_score_passlevel = "pass";
    const string _key_of_score_star = "star";
    const string _key_of_score_usedtime = "time";

    // This player's row, and the last request on it; each request waits for the one before.
    ParseObject _row;
    Task _lastRequest;
    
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
    /// Hides the base createParse with the same body plus a log and the look-up of this player's row,
    /// made when missing; the constructor here calls this version.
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
        _lastRequest = query().WhereEqualTo(_key_of_udid, _udid)
            .FirstOrDefaultAsync().ContinueWith(t => {
                _row = t.Result;
                if(_row == null) {
                    _row = new ParseObject(_key_of_classname);
                    _row[_key_of_udid] = _udid;
                }
                createParseSuccess();
            });
    }

    protected override void createParseSuccess() {
        _row[_key_of_nickname] = _nickname;
        _row[_key_of_os] = _os;
        _row.SaveAsync().Wait();
    }

    private void request(System.Action send) {
        lock(this) {
            _lastRequest = _lastRequest.ContinueWith(t => send());
        }
    }

    private ParseQuery<ParseObject> query() {
        return ParseObject.GetQuery(_key_of_classname);
    }

    // The rank counts the players with more stars, and those with as many in less time.
    private void getLeaderBoard_PassLevel() {
        request(() => {
            int pass = 0, star = 0, time = 0;
            for(int i = 0; i < 16; ++i) {
                if(GameSave.instance.getLevelState(i) == LevelState.Pass) {
                    pass++;
                    star += GameSave.instance.getStar(i);
                    time += GameSave.instance.getTimeBest(i);
                }
            }
            _row[_key_of_score_passlevel] = pass;
            _row[_key_of_score_star] = star;
            _row[_key_of_score_usedtime] = time;
            _row.SaveAsync().Wait();
            ParseSave.instance.leader_max_star_and_min_time =
                query().WhereGreaterThan(_key_of_score_star, star).CountAsync().Result
                + query().WhereEqualTo(_key_of_score_star, star).WhereLessThan(_key_of_score_usedtime, time).CountAsync().Result;
        });
    }

    // The rank counts the players with a smaller time.
    private void getLeaderBoard_Level(int level, int time) {
        string key = _key_of_score + levelString(level);
        request(() => {
            _row[key] = time;
            _row.SaveAsync().Wait();
            ParseSave.instance.setLeaderBoard_of_level(level, query().WhereLessThan(key, time).CountAsync().Result);
        });
    }

    // The share of the players with a time for the level that the given time beats.
    public void getLeaderBoard_LevelUp(int level, int time) {
        string key = _key_of_score + levelString(level);
        request(() => {
            int all = query().WhereExists(key).CountAsync().Result;
            int beaten = query().WhereGreaterThan(key, time).CountAsync().Result;
            ParseSave.instance.setBeatout_pre(all == 0 ? 100 : 100 * beaten / all);
        });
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
        getLeaderBoard_PassLevel();
        getLeaderBoard_Level(level, GameSave.instance.getTimeBest(level));
    }

}
