/*
 * Loads a Unity scene by name, asynchronously or blocking as the flag chooses.
 */
using UnityEngine;

public class Tools {
    public static void LoadLevel(string levelName, bool isAsync) {
        if(isAsync) {
            Application.LoadLevelAsync(levelName);
        } else {
            Application.LoadLevel(levelName);
        }
    }
}
