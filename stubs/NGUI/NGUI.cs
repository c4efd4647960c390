// Stand-in for NGUI's widgets, which are not to be had here: only the members that the game's
// scripts call.
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text;
}

public class UISprite : MonoBehaviour {
    public string spriteName;
}

public class UIImageButton : MonoBehaviour {
    // Whether the button takes presses.
    public bool isActive = true;
    // Whether it shows its disabled sprite.
    public bool isDisable;

    public void setDisableSprite() {
        isDisable = true;
    }
}
