/*
 * Tests the leaderboard path, in which ParseManager queries the in-memory Parse rows and its
 * answers land in ParseSave on other threads. Each test starts from a fresh launch with an empty
 * server and seeds rows with row(). It then sends Start to the manager and polls with waitFor
 * until the answers arrive.
 */
using System;
using System.Threading;
using Parse;
using Xunit;

public class LeaderBoardTests {

    static void launch() {
        LevelSelectTests.launch();
        // The server list is static and outlives each test, so it is emptied here.
        ParseObject.server.Clear();
    }

    static ParseManager start() {
        ParseManager manager = ParseManager.instance;
        manager.SendMessage("Start");
        return manager;
    }

    /// <summary>
    /// The arguments come in key and value pairs. Wait() ensures the row is on the server before
    /// the manager queries it.
    /// </summary>
    static void row(string className, params object[] keysAndValues) {
        ParseObject row = new ParseObject(className);
        for(int i = 0; i < keysAndValues.Length; i += 2) {
            row[(string)keysAndValues[i]] = keysAndValues[i + 1];
        }
        row.SaveAsync().Wait();
    }

    // Results arrive on the server's threads.
    static void waitFor(Func<bool> arrived) {
        // The loop polls for at most 500 × 10 ms. The final assert then fails the test if the
        // answer never came.
        for(int i = 0; i < 500 && !arrived(); i++) {
            Thread.Sleep(10);
        }
        Assert.True(arrived());
    }

    [Fact]
    public void levelUpBringsBackTheRanksAndTheBestTime() {
        launch();
        LevelSelectTests.passLevel(0, 3, 30);
        LevelSelectTests.passLevel(1, 2, 40);
        row("Level", "star", 6, "time", 100, "level_1", 35);
        row("Level", "star", 5, "time", 60, "level_1", 50);
        row("Level", "star", 5, "time", 80);
        row("Level", "star", 4, "time", 10, "level_1", 20);
        row("QtyTime", "level", 1, "time", 12);
        row("QtyTime", "level", 1, "time", 9);
        row("QtyTime", "level", 0, "time", 5);
        ParseSave save = ParseSave.instance;
        // This player's row from an earlier launch, which the board takes up again.
        row("Level", "playerName", save.udid_and_datatime, "star", 0);

        start().sendValueByLevelUp(1);
        waitFor(() => save.getLeaderBoard_of_level(1) >= 0 && save.leader_max_star_and_min_time >= 0 && save.getMinTime_of_level(1) >= 0);
        // The player's level-1 time is 40, and the rows at 35 and 20 are faster, which makes 2.
        Assert.Equal(2, save.getLeaderBoard_of_level(1));
        // The player has 5 stars (3 + 2) in 70 seconds (30 + 40). A rank of 2 matches the two rows
        // ahead: 6 stars, and 5 stars in 60.
        Assert.Equal(2, save.leader_max_star_and_min_time);
        // 9 is the lower of the two QtyTime times for level 1.
        Assert.Equal(9, save.getMinTime_of_level(1));
        ParseQuery<ParseObject> mine = ParseObject.GetQuery("Level").WhereEqualTo("playerName", save.udid_and_datatime);
        // The earlier row is updated rather than added, so it now holds 5 stars.
        Assert.Equal(1, mine.CountAsync().Result);
        Assert.Equal(5, mine.FirstOrDefaultAsync().Result.Get<int>("star"));
    }

    [Fact]
    public void beatOutIsTheShareOfSlowerPlayers() {
        launch();
        row("Level", "level_3", 40);
        row("Level", "level_3", 60);
        row("Level", "level_3", 70);
        ParseManager manager = start();
        // Level 4 has no rows, so the expected share is 100.
        manager.getBeadOut_Pre(4, 50);
        waitFor(() => ParseSave.instance.getBeatout_pre() == 100);
        manager.getBeadOut_Pre(3, 50);
        // Two of the three level_3 rows are slower than 50, and 2/3 gives 66. Waiting for 100
        // first shows that the second answer replaced the first.
        waitFor(() => ParseSave.instance.getBeatout_pre() == 66);
    }

    [Fact]
    public void updateAllValueRanksThePassedLevelsOnly() {
        launch();
        LevelSelectTests.passLevel(2, 1, 30);
        row("Level", "level_2", 20);
        row("Level", "level_0", 0);
        start().updateAllValue();
        waitFor(() => ParseSave.instance.getLeaderBoard_of_level(2) == 1);
        Assert.Equal(0, ParseSave.instance.leader_max_star_and_min_time);
        // Level 0 has a row but was never passed, so it keeps -1.
        Assert.Equal(-1, ParseSave.instance.getLeaderBoard_of_level(0));
        Assert.Equal(-1, ParseSave.instance.getLeaderBoard_of_level(1));
    }

    [Fact]
    public void managerIsMadeOnceAndDoesNothingBeforeStart() {
        launch();
        LevelSelectTests.passLevel(0, 3, 30);
        ParseManager manager = ParseManager.instance;
        Assert.Same(manager, ParseManager.instance);
        manager.sendValueByLevelUp(0);
        manager.getBeadOut_Pre(0, 30);
        manager.updateAllValue();
        // Gives any stray task time to run before the server is checked.
        Thread.Sleep(100);
        Assert.Empty(ParseObject.server);
        Assert.Equal(-1, ParseSave.instance.getLeaderBoard_of_level(0));
        Assert.Equal(0, ParseSave.instance.getBeatout_pre());
    }
}
