/*
 * Shows one cell of the level-select grid and reacts to taps on it. init(page, index) places the
 * cell in a grid and derives its level, then init(level) reads the saved state. A locked level
 * shows a disabled look, plus a tappable "free" badge when an unlock ad is available. An open
 * level shows its number and earned stars. OnButton checks the same state: a locked level starts
 * the unlock ad, and an open one stores the level in GameConfig and loads its scene.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{

    public UILabel _Label;

    public UISprite[] _Stars;

    public UIImageButton _Button;

    public GameObject _TargetStar;

    public UILabel _LabelStar;
    public UILabel _Label_Leader;
    private int _Leader;

    Vector3 POS_LARGE_LEVEL = new Vector3(-22f,10,-10);
    Vector3 SCALE_LARGE_LEVEL = new Vector3(40, 40, 1);

    Vector3 POS_SMALL_LEVEL = new Vector3(0, 34, -1);
    Vector3 SCALE_SMALL_LEVEL = new Vector3(32, 32, 1);

    const string STAR_ON = "StarOn";

    const string STAR_OFF = "StarOff";


    int _iLevel;


    public void init(int page, int index)
    {
        // The grid has four columns 220 apart around zero and rows 200 apart. For index 5 the
        // column is 1 and the row is 1, so x = 220*(1-1.5) = -110 and y = 200*(0.5-1)+20 = -80.
        gameObject.transform.localPosition = new Vector3(220 * (index % 4 - 1.5f), 200 * (0.5f - index / 4)+20, 0);
        // With eight cells per page, page 2 and index 5 give level 21.
        init(page * 8 + index);
        _Leader = 0;
    }


    public void init(int level)
    {
        _iLevel = level;
        if (GameSave.instance.getLevelState(_iLevel) == GameSave.LevelState_Locked)
        {
            _Label.gameObject.SetActive(false);

            for (int i = 0; i < 3; i++)
            {
                _Stars[i].enabled = false;
            }



            // When an unlock ad is available, the locked cell stays active so that OnButton can
            // play the ad; otherwise it ignores taps.
            if (XQPlugins.XQVedio.instance.haveADOfUnLock())
            {
                _Button.setDisableSprite();
                _TargetStar.SetActive(true);
                if (GameConfig.nLanguage == Language.CH)
                {
                    _LabelStar.text = "免费";
                }
                else
                {
                    _LabelStar.text = "Free";
                }
                _Button.isActive = true;
            }
            else
            {
                _Button.setDisableSprite();
                _TargetStar.SetActive(false);
                _Button.isActive = false;
            }
            

        }
        else
        {
            _Label.gameObject.SetActive(true);

            _Label.transform.localPosition = POS_LARGE_LEVEL;
            _Label.transform.localScale = SCALE_LARGE_LEVEL;

            // The shown number is one-based, so stored level 0 displays as 1.
            _Label.text = string.Empty + (1 + _iLevel);
            _Button.isDisable = false;
            _Button.isActive = true;
            for (int i = 0; i < 3; i++)
            {
                _Stars[i].enabled = true;
                // Slots below the saved star count are lit: a count of 2 lights slots 0 and 1 and
                // leaves slot 2 off.
                if (i < GameSave.instance.getStar(_iLevel))
                {
                    _Stars[i].spriteName = STAR_ON;
                }
                else
                {
                    _Stars[i].spriteName = STAR_OFF;
                }
            }
            _TargetStar.SetActive(false);
        }
    }

    public void OnButton()
    {
        Debug.Log("选择的是第 " + _iLevel + "关卡");
        if (GameSave.instance.getLevelState(_iLevel) == GameSave.LevelState_Locked)
        {
            XQPlugins.XQVedio.instance.playADOfUnLock(_iLevel);
        }
        else
        {
            GameConfig.nLevel = _iLevel;

            // The scene name is "level" plus the tens and ones digits of the one-based number, so
            // level 4 loads "level05".
            Tools.LoadLevel("level" + System.Convert.ToString((GameConfig.nLevel + 1) / 10) + System.Convert.ToString((GameConfig.nLevel + 1) % 10), true);
        }
    }
}
