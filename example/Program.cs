// Does the engine's part for the level-select scene: makes a page's eight LevelButtons and shows
// them, presses one when asked, runs a UIViewport camera and refreshes the leaderboard.
// Usage: Example [page] [button to press]
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

class Program {

    /// <summary>
    /// Gives a new GameObject of that name with one T added to it.
    /// </summary>
    static T make<T>(string name) where T : Component, new() {
        return new GameObject(name).AddComponent<T>();
    }

    static void Main(string[] args) {
        // This camera is made first, so the stub makes it Camera.main. With size 1, one world unit
        // spans 360 of the screen's 720 pixels.
        Camera sourceCamera = make<Camera>("Main Camera");
        sourceCamera.orthographicSize = 1;

        // A button's level is page * 8 + i, so page 1 holds levels 8 to 15. GameSave keeps only 16
        // levels.
        int page = args.Length > 0 ? int.Parse(args[0]) : 0;
        LevelButton[] buttons = new LevelButton[8];
        for(int i = 0; i < 8; i++) {
            LevelButton button = buttons[i] = make<LevelButton>("LevelButton" + i);
            // The widgets are set before init, because init writes their text, sprites and active
            // flags.
            button._Label = make<UILabel>("Label");
            button._Stars = new UISprite[] { make<UISprite>("Star0"), make<UISprite>("Star1"), make<UISprite>("Star2") };
            button._Button = make<UIImageButton>("Button");
            button._TargetStar = new GameObject("TargetStar");
            button._LabelStar = make<UILabel>("LabelStar");
            // For example, init(1, 5) gives level 13, placed at (-110, -80, 0) and labelled "14".
            button.init(page, i);

            Console.WriteLine("level " + ( page * 8 + i ) + ": label " + ( button._Label.gameObject.activeSelf ? button._Label.text : "-" )
                + ", stars " + string.Join(" ", button._Stars.Select(s => s.enabled ? s.spriteName : "-"))
                + ", " + ( button._TargetStar.activeSelf ? button._LabelStar.text : "-" ) + ", pressable " + button._Button.isActive
                + ", disabled " + button._Button.isDisable + ", at " + button.transform.localPosition);
        }

        if(args.Length > 1) {
            // The index must be 0 to 7. An open level loads its scene (level 4 loads "level05"); a
            // locked one asks for the unlock ad and loads nothing.
            buttons[int.Parse(args[1])].OnButton();
            Console.WriteLine(Application.loadedLevelName == null ? "no scene loaded" : "scene loaded: " + Application.loadedLevelName);
        }

        GameObject viewportObject = new GameObject("Viewport Camera");
        Camera viewportCamera = viewportObject.AddComponent<Camera>();
        UIViewport viewport = viewportObject.AddComponent<UIViewport>();
        viewport.topLeft = new GameObject("TopLeft").transform;
        viewport.topLeft.position = new Vector3(-1, 0.5f, 0);
        viewport.bottomRight = new GameObject("BottomRight").transform;
        viewport.bottomRight.position = new Vector3(0, -0.5f, 0);
        // Start runs before LateUpdate, as in the engine. Under the source camera the corners fall
        // on screen points (280, 540) and (640, 180).
        viewport.SendMessage("Start");
        viewport.SendMessage("LateUpdate");
        Console.WriteLine("viewport camera: " + viewportCamera.rect + ", orthographicSize " + viewportCamera.orthographicSize);

        ParseManager manager = ParseManager.instance;
        // The manager does nothing until Start has run, so this message must come before
        // updateAllValue.
        manager.SendMessage("Start");
        manager.updateAllValue();
        // The engine's frames go on while the server answers: wait for the ranks of the passed levels.
        int[] passed = Enumerable.Range(0, 16).Where(l => GameSave.instance.getLevelState(l) == LevelState.Pass).ToArray();
        // The loop waits at most 100 × 50 ms, about 5 seconds. A rank of -1 means no answer yet,
        // and any rank still -1 at the timeout prints as -1.
        for(int frame = 0; frame < 100 && ( ParseSave.instance.leader_max_star_and_min_time < 0
            || passed.Any(l => ParseSave.instance.getLeaderBoard_of_level(l) < 0) ); frame++) {
            Thread.Sleep(50);
        }
        Console.WriteLine("player " + ParseSave.instance.udid_and_datatime + ", nickname " + ParseSave.instance.nickname
            + ", star-and-time rank " + ParseSave.instance.leader_max_star_and_min_time);
        foreach(int level in passed) {
            Console.WriteLine("level " + level + " rank " + ParseSave.instance.getLeaderBoard_of_level(level));
        }
    }
}
