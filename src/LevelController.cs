/*
 * Runs the level select screen: it reads the unlocked level count for the saved difficulty from
 * PlayerPrefs and locks or unlocks the level buttons, in Awake and again every frame in Update.
 * Start seeds each difficulty's unlock count to 1 on first run, guarded by a flag key. Picking a
 * level saves its number, switches to weapon selection, triggers ads and, for levels 3 to 9, marks
 * a matching weapon key as unlocked. BackButton returns to the difficulty panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{
    public GameObject LevelSelecPanel;
    public GameObject GameDifficultyPanel;
    public GameObject WeaponSelectionPanel;
    public GameObject[] LevelButtons;
    public GameObject[] LockImages;
    public int levelID;
    /// <summary>
    /// Upper clamp for levelID, applied only after showlock has already drawn the buttons.
    /// </summary>
    public int MaxLevel;

    private void Awake()
    {
        // Awake runs before Start, so on a first run these keys still read 0 and every button
        // shows locked until Update refreshes them.
        if (PlayerPrefs.GetInt("Difficulty") == 0)
        {
            levelID = PlayerPrefs.GetInt("EasyLevelUnlock");
            showlock();

            Debug.Log("case==1-----------------levelID：" + levelID);
        }
        if (PlayerPrefs.GetInt("Difficulty") == 1)
        {
            levelID = PlayerPrefs.GetInt("MediamLevelUnlock");
            showlock();
            Debug.Log("case==2");
        }
        if (PlayerPrefs.GetInt("Difficulty") == 2)
        {
            levelID = PlayerPrefs.GetInt("HardLevelUnlock");
            showlock();
            Debug.Log("case==3");
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so this runs only until the flag is saved and makes
        // level 1 playable on every difficulty.
        if (PlayerPrefs.GetInt("DontRepeate") == 0)
        {
            Debug.Log("Code lin Start");
            PlayerPrefs.SetInt("DontRepeate", 1);
            PlayerPrefs.SetInt("EasyLevelUnlock", 1);
            PlayerPrefs.SetInt("MediamLevelUnlock", 1);
            PlayerPrefs.SetInt("HardLevelUnlock", 1);
            Debug.Log("DontRepeate=" + PlayerPrefs.GetInt("DontRepeate"));
        }
        Debug.Log("-----------------PlayerPrefs.GetInt(LevelNumber:" + PlayerPrefs.GetInt("LevelNumber"));
        Debug.Log("-----------------PlayerPrefs.GetInt(Difficulty:" + PlayerPrefs.GetInt("Difficulty"));
        Debug.Log("-----------------PlayerPrefs.GetInt(EasyLevelUnlock:" + PlayerPrefs.GetInt("EasyLevelUnlock"));
        Debug.Log("-----------------PlayerPrefs.GetInt(LevelNumber:" + PlayerPrefs.GetInt("LevelNumber"));
    }

    public void Loadlevel()
    {
        WeaponSelectionPanel.SetActive(true);
        LevelSelecPanel.SetActive(false);
        MyAdManager.Instance.ShowSequence(1);
        ADS.Instance.showADS("2");

    }
    // Update is called once per frame
    void Update()
    {
        // Repeats Awake's lookup each frame so an unlock or a difficulty switch shows without
        // reopening the panel.
        if (PlayerPrefs.GetInt("Difficulty") == 0)
        {
            levelID = PlayerPrefs.GetInt("EasyLevelUnlock");
            showlock();
        }
        if (PlayerPrefs.GetInt("Difficulty") == 1)
        {
            levelID = PlayerPrefs.GetInt("MediamLevelUnlock");
            showlock();
        }
        if (PlayerPrefs.GetInt("Difficulty") == 2)
        {
            levelID = PlayerPrefs.GetInt("HardLevelUnlock");
            showlock();
        }
    }
    /// <summary>
    /// Level N from 3 to 9 sets Weapon_(N-1) to 1, so level 5 unlocks Weapon_4; Loadlevel has
    /// already switched panels and fired ads for every level.
    /// </summary>
    public void LevelIndex(int level)
    {
        PlayerPrefs.SetInt("LevelNumber", level);
        Loadlevel();
        int LNumber = PlayerPrefs.GetInt("LevelNumber");

        
        if (LNumber == 3)
        {
            if (PlayerPrefs.GetInt("Weapon_" + 2) != 1)
            {
                PlayerPrefs.SetInt("Weapon_" + 2, 1);
            }          
        }
        else if (LNumber == 4)
        {
            if (PlayerPrefs.GetInt("Weapon_" + 3) != 1)
            {
                PlayerPrefs.SetInt("Weapon_" + 3, 1);
            }
        }
        else if (LNumber == 5)
        {
            if (PlayerPrefs.GetInt("Weapon_" + 4) != 1)
            {
                PlayerPrefs.SetInt("Weapon_" + 4, 1);
            }
        }
        else if (LNumber == 6)
        {
            if (PlayerPrefs.GetInt("Weapon_" + 5) != 1)
            {
                PlayerPrefs.SetInt("Weapon_" + 5, 1);
            }
        }
        else if (LNumber == 7)
        {
            if (PlayerPrefs.GetInt("Weapon_" + 6) != 1)
            {
                PlayerPrefs.SetInt("Weapon_" + 6, 1);
            }
        }
        else if (LNumber == 8)
        {
            if (PlayerPrefs.GetInt("Weapon_" + 7) != 1)
            {
                PlayerPrefs.SetInt("Weapon_" + 7, 1);
            }
        }
        else if (LNumber == 9)
        {
            if (PlayerPrefs.GetInt("Weapon_" + 8) != 1)
            {
                PlayerPrefs.SetInt("Weapon_" + 8, 1);
            }
        }
    }
    public void BackButton()
    {
        LevelSelecPanel.SetActive(false);
        GameDifficultyPanel.SetActive(true);
    }
    /// <summary>
    /// With levelID 3, indices 0 to 2 are shown and interactable and index 3 onward gets its lock
    /// image and is disabled; LockImages must be at least as long as LevelButtons.
    /// </summary>
    public void showlock()
    {
        for (int i = 0; i < LevelButtons.Length; i++)
        {
            if (i <= levelID - 1)
            {
                LevelButtons[i].SetActive(true);
                LevelButtons[i].GetComponent<Button>().interactable = true;
                LockImages[i].SetActive(false);
            }
            else if (i > levelID - 1)
            {
                LockImages[i].SetActive(true);
                LevelButtons[i].GetComponent<Button>().interactable = false;
            }
        }
        // Changes levelID after the loop, so only reads before Update's next reload see the
        // clamped value.
        if (levelID > MaxLevel)
        {
            levelID = MaxLevel;
        }
    }
}
