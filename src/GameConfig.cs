/// <summary>
/// Process-wide static settings: a language choice, English by default, and an integer level.
/// </summary>
public enum Language {
    EN,
    CH,
}

public class GameConfig {
    public static Language nLanguage = Language.EN;
    public static int nLevel;
}
