/*
 * Tests LevelButton and UIViewport against the stubs. launch resets saved progress, the
 * singletons, the ad and the loaded scene. Prefs written after launch are read when
 * GameSave.instance is next accessed. button() wires every widget field before init, and the
 * asserts then read those widgets.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using XQPlugins;
using Xunit;

// The game's singletons and the engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelSelectTests {

    // A fresh launch: no saved progress, no singletons yet, no ad, no scene loaded.
    public static void launch() {
        // Clears only the in-memory prefs, because nothing here calls Save.
        PlayerPrefs.DeleteAll();
        foreach(System.Type type in new[] { typeof(GameSave), typeof(ParseSave), typeof(ParseManager) }) {
            // Nulling each private _instance means the next instance access builds a new object
            // from the current prefs.
            type.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
        XQVedio.instance.adOfUnLockReady = false;
        XQVedio.instance.unLockLevelAsked = -1;
        Application.loadedLevelName = null;
        // The language is reset because one test switches it and later tests expect the English
        // text "Free".
        GameConfig.nLanguage = Language.EN;
    }

    static T make<T>() where T : Component, new() {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    static LevelButton button() {
        LevelButton button = make<LevelButton>();
        button._Label = make<UILabel>();
        button._Stars = new[] { make<UISprite>(), make<UISprite>(), make<UISprite>() };
        button._Button = make<UIImageButton>();
        button._TargetStar = new GameObject("TargetStar");
        button._LabelStar = make<UILabel>();
        return button;
    }

    /// <summary>
    /// These keys are read by GameSave's constructor, so call this after launch and before
    /// GameSave.instance is first accessed.
    /// </summary>
    public static void passLevel(int level, int stars, int time) {
        PlayerPrefs.SetInt("level_state" + level, (int)LevelState.Pass);
        PlayerPrefs.SetInt("level_star" + level, stars);
        PlayerPrefs.SetInt("level_time" + level, time);
    }

    [Fact]
    public void pageAndIndexPlaceTheButtonAndPickTheLevel() {
        launch();
        // The state is for level 13 (page 1 × 8 + 5). Without it the level would stay locked and
        // its label hidden.
        PlayerPrefs.SetInt("level_state13", (int)LevelState.Unlock);
        LevelButton b = button();
        b.init(1, 5);
        Assert.Equal(new Vector3(-110, -80, 0), b.transform.localPosition);
        Assert.Equal("14", b._Label.text);
    }

    [Fact]
    public void lockedLevelIsPressableOnlyWithTheUnlockAd() {
        launch();
        LevelButton b = button();
        // Only level 0 is open by default, so level 3 is locked. With no ad ready, nothing shows
        // and the button cannot be pressed.
        b.init(3);
        Assert.False(b._Label.gameObject.activeSelf);
        Assert.False(b._TargetStar.activeSelf);
        Assert.False(b._Button.isActive);

        XQVedio.instance.adOfUnLockReady = true;
        // Once an ad is ready, init shows the target star and makes the button pressable.
        b.init(3);
        Assert.True(b._TargetStar.activeSelf);
        Assert.Equal("Free", b._LabelStar.text);
        Assert.True(b._Button.isActive);
        GameConfig.nLanguage = Language.CH;
        b.init(3);
        Assert.Equal("免费", b._LabelStar.text);
    }

    [Fact]
    public void openLevelShowsItsNumberAndUpToThreeStars() {
        launch();
        passLevel(0, 2, 30);
        passLevel(1, 5, 30);
        LevelButton b = button();
        b.init(0);
        Assert.Equal("1", b._Label.text);
        // Two stars light the first two sprites.
        Assert.Equal(new[] { "StarOn", "StarOn", "StarOff" }, b._Stars.Select(s => s.spriteName));
        Assert.True(b._Button.isActive);
        b.init(1);
        // Five saved stars still light only the three sprites.
        Assert.All(b._Stars, s => Assert.Equal("StarOn", s.spriteName));
    }

    [Fact]
    public void pressingLoadsAnOpenLevelAndAsksTheAdForALockedOne() {
        launch();
        // Level 4 is open and level 5 keeps its locked default.
        PlayerPrefs.SetInt("level_state4", (int)LevelState.Unlock);
        LevelButton b = button();
        b.init(5);
        b.OnButton();
        // Pressing the locked level passes its level number to the ad and loads no scene.
        Assert.Equal(5, XQVedio.instance.unLockLevelAsked);
        Assert.Null(Application.loadedLevelName);

        b.init(4);
        b.OnButton();
        Assert.Equal(4, GameConfig.nLevel);
        // The scene name is one more than the level, in two digits.
        Assert.Equal("level05", Application.loadedLevelName);
    }

    [Fact]
    public void viewportFollowsItsCornersAndWaitsForBoth() {
        Camera source = make<Camera>();
        source.orthographicSize = 1;
        UIViewport viewport = make<UIViewport>();
        Camera camera = viewport.gameObject.AddComponent<Camera>();
        // Camera.main is static and may hold a camera from an earlier test, so it is set here.
        Camera.main = source;
        viewport.topLeft = new GameObject("TopLeft").transform;
        viewport.SendMessage("Start");
        viewport.SendMessage("LateUpdate");
        // With only one corner set, the rect and the stub's default size of 5 stay unchanged.
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);
        Assert.Equal(5, camera.orthographicSize);

        viewport.topLeft.position = new Vector3(-1, 0.5f, 0);
        viewport.bottomRight = new GameObject("BottomRight").transform;
        viewport.bottomRight.position = new Vector3(0, -0.5f, 0);
        viewport.SendMessage("LateUpdate");
        // The corners map to screen points (280, 540) and (640, 180). That gives x 280/1280, y
        // 180/720 = 0.25, width 360/1280 and height 360/720 = 0.5.
        Assert.Equal(new Rect(280f / 1280, 0.25f, 360f / 1280, 0.5f), camera.rect);
        // 0.5 is half of the corners' world height of 1.
        Assert.Equal(0.5f, camera.orthographicSize);
    }
}
