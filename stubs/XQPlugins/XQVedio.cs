// Stand-in for the XQ unlock-ad plugin, which is not rebuilt here: it has no ad unless a test says
// so, and it plays none.
using UnityEngine;

namespace XQPlugins {

public class XQVedio {
    public static readonly XQVedio instance = new XQVedio();

    // Whether an unlock ad is ready; only a test sets it.
    public bool adOfUnLockReady;
    // The level whose unlock ad was asked for last, -1 while none was.
    public int unLockLevelAsked = -1;

    public bool haveADOfUnLock() {
        return adOfUnLockReady;
    }

    public void playADOfUnLock(int level) {
        unLockLevelAsked = level;
        Debug.Log("unlock ad asked for level " + level + "; the stand-in plays none");
    }
}

}
