/// <summary>
/// The leaderboard values that ParseSave keeps and stores in PlayerPrefs.
/// </summary>
public class ParseData {
    public string n_udid_and_datetime;
    public string n_nick_name;
    public int n_leaderBoard_of_max_star_and_min_time;
    public int[] n_leaderBoard_of_level;
    public int[] n_leaderBoard_of_mintime;
    public int n_leaderBoard_of_beatout_pre;
}
