/*
 * Checks that ParseSave loads its values from PlayerPrefs, writes them back and keeps its setters'
 * rules. The prefs it loads are set after launch and before ParseSave.instance is first accessed.
 */
using UnityEngine;
using Xunit;

public class ParseSaveTests {

    [Fact]
    public void identityIsWrittenBackAndSaveDataStoresRanksAndTimes() {
        LevelSelectTests.launch();
        PlayerPrefs.SetString("leader_nickname", "Rider");
        PlayerPrefs.SetInt("leader_level2", 7);
        ParseSave save = ParseSave.instance;
        Assert.Equal("Rider", save.nickname);
        Assert.Equal(7, save.getLeaderBoard_of_level(2));
        // The player id is written back to prefs as soon as ParseSave is built.
        Assert.Equal(save.udid_and_datatime, PlayerPrefs.GetString("leader_dateTime", null));

        save.leader_max_star_and_min_time = 4;
        save.setLeaderBoard_of_level(15, 9);
        save.setMinTime_of_level(0, 12);
        // saveData stores the values under the keys leader_max_star_and_min_time, leader_levelN
        // and leader_mintimeN.
        save.saveData();
        Assert.Equal(4, PlayerPrefs.GetInt("leader_max_star_and_min_time", -1));
        Assert.Equal(9, PlayerPrefs.GetInt("leader_level15", -1));
        Assert.Equal(12, PlayerPrefs.GetInt("leader_mintime0", -1));
    }

    [Fact]
    public void settersKeepTheirRules() {
        LevelSelectTests.launch();
        ParseSave save = ParseSave.instance;
        save.setMinTime_of_level(3, 3);
        save.setMinTime_of_level(16, 20);
        // Neither time is kept: level 3 rejects a time of 3, and the out-of-range level 16 does
        // not throw.
        Assert.Equal(-1, save.getMinTime_of_level(3));
        save.setMinTime_of_level(3, 4);
        Assert.Equal(4, save.getMinTime_of_level(3));

        save.setBeatout_pre(130);
        // The beat-out share is clamped to the range 0 to 100.
        Assert.Equal(100, save.getBeatout_pre());
        save.setBeatout_pre(-5);
        Assert.Equal(0, save.getBeatout_pre());
    }
}
