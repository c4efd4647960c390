/*
 * Keeps the leaderboard values in a lazily created singleton backed by PlayerPrefs. The
 * constructor loads every value, the setters change only memory, and saveData writes the ranks and
 * minimum times back. The player id and nickname are written once on load, so those from the first
 * run persist. Ranks are zero-based counts of players ahead, with -1 meaning none known yet, and
 * each array has 16 entries, one per level.
 */
using UnityEngine;
using System;

public class ParseSave {

    private ParseData mParseData;
    ParseSave() {
        mParseData = new ParseData();

        // Both arrays must exist before loadData, which fills indices 0 to 15.
        mParseData.n_leaderBoard_of_level = new int[16];
        mParseData.n_leaderBoard_of_mintime = new int[16];

        loadData();
    }

    static ParseSave _instance = null;
    public static ParseSave instance {
        get {
            if(_instance == null) {
                _instance = new ParseSave();
            }
            return _instance;
        }
    }

    void loadData() {
        // On a first run the default, the current date-time plus the device id, becomes the id,
        // and the SetString below keeps it for later runs.
        mParseData.n_udid_and_datetime = PlayerPrefs.GetString(
            "leader_dateTime",
            System.DateTime.Now.ToString() + "_" + SystemInfo.deviceUniqueIdentifier
            );

        mParseData.n_nick_name = PlayerPrefs.GetString(
            "leader_nickname",
            "Parking3D SkyWay"
            );

        mParseData.n_leaderBoard_of_max_star_and_min_time = PlayerPrefs.GetInt(
            "leader_max_star_and_min_time",
            -1
            );
        for(int i = 0; i < 16; ++ i) {
            mParseData.n_leaderBoard_of_level[i] = PlayerPrefs.GetInt(
                "leader_level" + i,
                -1
                );
            mParseData.n_leaderBoard_of_mintime[i] = PlayerPrefs.GetInt(
                "leader_mintime" + i,
                -1
                );
        }

        // The beaten share is never stored in PlayerPrefs, so it restarts at 0 each launch.
        mParseData.n_leaderBoard_of_beatout_pre = 0;

        PlayerPrefs.SetString(
            "leader_dateTime",
            mParseData.n_udid_and_datetime
            );
        PlayerPrefs.SetString(
            "leader_nickname",
            mParseData.n_nick_name
            );

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Id, nickname and beaten share are not written here; the first two are saved in loadData.
    /// </summary>
    public void saveData() {
        PlayerPrefs.SetInt(
            "leader_max_star_and_min_time",
            mParseData.n_leaderBoard_of_max_star_and_min_time
            );
        for(int i = 0; i < 16; ++i) {
            PlayerPrefs.SetInt(
                "leader_level" + i,
                mParseData.n_leaderBoard_of_level[i]
                );
            PlayerPrefs.SetInt(
                "leader_mintime" + i,
                mParseData.n_leaderBoard_of_mintime[i]
                );
        }

        PlayerPrefs.Save();
    }

    //由时间日期与机器码组成
    public string udid_and_datatime {
        get {
            return mParseData.n_udid_and_datetime;
        }
    }

    public string nickname {
        get {
            return mParseData.n_nick_name;
        }
    }

    public int leader_max_star_and_min_time {
        get {
            return mParseData.n_leaderBoard_of_max_star_and_min_time;
        }
        set {
            // value counts the players ahead, so the log adds 1: with 0 ahead it shows rank 1.
            Debug.Log(  "您的最新星级世界排名为：" + ( value + 1 )  );
            mParseData.n_leaderBoard_of_max_star_and_min_time = value;
        }
    }

    public void setLeaderBoard_of_level(int level, int leader) {
        Debug.Log("您的最新关卡 " + ( level + 1 ) + " 世界排名为：" + ( leader + 1 ));
        mParseData.n_leaderBoard_of_level[level] = leader;
    }

    public int getLeaderBoard_of_level(int level) {
        return mParseData.n_leaderBoard_of_level[level];
    }

    public void setMinTime_of_level(int level, int time) {
        Debug.Log("关卡 " + ( level + 1 ) + " 最短的通关时间为" + time);

        //小于4秒则怀疑作弊行为，不记录
        if(time < 4) {
            return;
        }

        // Only levels 0 to 15 are stored; any other level is ignored.
        if(level >= 16 || level < 0) {
            return;
        }

        mParseData.n_leaderBoard_of_mintime[level] = time;
    }

    public int getMinTime_of_level(int level) {
        return mParseData.n_leaderBoard_of_mintime[level];
    }

    public void setBeatout_pre(int pre) {
        // Clamps to 0..100: e.g. 130 becomes 100 and -5 becomes 0.
        pre = Mathf.Min(100,pre);
        pre = Mathf.Max(0, pre);
        mParseData.n_leaderBoard_of_beatout_pre = pre;
    }

    public int getBeatout_pre() {
        return mParseData.n_leaderBoard_of_beatout_pre;
    }

}
