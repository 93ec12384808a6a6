/*
 * Runs one level's UI flow. On start it reads the saved level number, finds the scene's weapon
 * selector, typewriter and playerPositionHoldar, and types the level objective. A button then
 * hides the objective and shows the aim. A win or loss call starts a coroutine that waits, opens
 * the matching panel, types a message and then freezes Time.timeScale. A win also moves saved
 * progress forward in PlayerPrefs and switches to the next difficulty once ten levels of a tier
 * are unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayUIController : MonoBehaviour
{
    public playerPositionHoldar _GameManagerScript;
    public GameObject LoadingPanelBack, LoadingPanelCurrent;
    public GameObject PausePanel, GamePlayPanel, levelUpPanel, levelFailedPanel;
    public GameObject[] LevelUpButtons;
    public GameObject LevelObjectPanel;
    public string[] LevelObjectiveTxts;
    public Text LevelObejctiveText;
    public GameObject LevelContainer;
    public string[] LevelCompleteText;
    public Text LevelUpText;
    public string[] LevelFailText_Grenad;
    public string[] LevelFailText_Mines;
    public string[] LevelFailText_Time;
    public string[] LevelFailTexts;
    public Text LevelFailText;
    public int LevelNumber;
    /// <summary>
    /// Start sets this to the newest instance, so static callers can reach the controller only
    /// after Start has run.
    /// </summary>
    public static GamePlayUIController share;
    public weaponselector _Weaponselector;

    /// <summary>
    /// These flags are set from outside this class; LevelFailInstructionText checks mines, then
    /// grenade, then timeout, so when several are true the mine message is the one picked.
    /// </summary>
    public bool MineExploded;
    public bool TimeOut;
    public bool gernadeKill;
    public bool IsRewardReady;
    [SerializeField]
    TypeWritter _TypeWritter;
    // Use this for initialization
    void Start()
    {
        Debug.Log("----------------------------------------gamename:" + this.gameObject.name);
        share = this;
        // Puts time back to normal speed in case a paused or finished state set it to 0 before
        // this controller started.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
        // LevelNumber is 1-based: level 3 reads element 2 of LevelObjectiveTxts and
        // LevelCompleteText.
        LevelNumber = PlayerPrefs.GetInt("LevelNumber");
        _GameManagerScript = (playerPositionHoldar)FindObjectOfType(typeof(playerPositionHoldar));
        _Weaponselector = (weaponselector)FindObjectOfType(typeof(weaponselector));
        _Weaponselector.showAIM(false);
        _TypeWritter = (TypeWritter)FindObjectOfType(typeof(TypeWritter));
        // This must come after _TypeWritter is found, because it sets the typewriter's label.
        StartLevelObective();

        MyAdManager.Instance.ShowBanner();
    }

    /// <summary>
    /// These flags latch: whichever of LevelUpMethod or LevelFailMethod runs first blocks the other
    /// one's panel, even though both flags end up true.
    /// </summary>
    public bool LevelUpp, LevelFaill;
    public void PauseBtnClick()
    {

        // A timeScale of 0 stops scaled-time motion and scaled waits until ResumeBtnClick sets it
        // back to 1.
        Time.timeScale = 0;
        GamePlayPanel.SetActive(false);
        _Weaponselector.showAIM(false);
        PausePanel.SetActive(true);
        MyAdManager.Instance.ShowSequence(0);

        //Ad
       ADS.Instance.showADS("6");
    }
    public void ResumeBtnClick()
    {
        Time.timeScale = 1;
        GamePlayPanel.SetActive(true);
        PausePanel.SetActive(false);
        _Weaponselector.showAIM(true);

    }
    /// <summary>
    /// This only swaps panels and leaves Time.timeScale as it is; Start sets it back to 1 when a
    /// controller next starts.
    /// </summary>
    public void ReplayBtnClick()
    {
        LoadingPanelCurrent.SetActive(true);
        GamePlayPanel.SetActive(true);
        PausePanel.SetActive(false);
        levelFailedPanel.SetActive(false);
        levelUpPanel.SetActive(false);

    }
    public void HomeBtClick()
    {
        Time.timeScale = 1;
        LoadingPanelBack.SetActive(true);
        PausePanel.SetActive(false);
        levelFailedPanel.SetActive(false);
        levelUpPanel.SetActive(false);
    }
    public void NextLevelButton()
    {
        Time.timeScale = 1;
        LoadingPanelBack.SetActive(true);
    }
    public void LevelFailMethod()
    {
        LevelFaill = true;
        if (!LevelUpp)
        {
            Debug.Log("Level Fail is called");
            // The label is pointed at the fail text before the coroutine types, so the message
            // does not land in the objective label.
            _TypeWritter._TextLabel = LevelFailText;
            StartCoroutine("LevelFailDelay");

        }
    }
    public void LevelUpMethod()
    {
        LevelUpp = true;
        if (!LevelFaill)
        {
            _TypeWritter._TextLabel = LevelUpText;
            StartCoroutine("LevelUpDelay");
        }
    }
    IEnumerator LevelUpDelay()
    {
        // WaitForSeconds runs on scaled time, so this delay does not pass while timeScale is 0.
        yield return new WaitForSeconds(2.5f);
        LevelUPPanelActive();
        ComplementTextLevelComplete();
        // Polls once per frame until the typewriter reports done, so the buttons appear only after
        // the full message is shown.
        while (!_TypeWritter.TypingCompleted)
        {

            yield return null;
        }
        Debug.Log("Ok Ok");
        foreach (GameObject go in LevelUpButtons)
        {
            go.SetActive(true);
            // The game freezes once the buttons show; NextLevelButton and HomeBtClick set
            // timeScale back to 1.
            Time.timeScale = 0;
        }
        // Clears the flag so that later typing can be waited on again.
        _TypeWritter.TypingCompleted = false;
    }
    IEnumerator LevelFailDelay()
    {
        yield return new WaitForSeconds(1f);
        LevelFailPanelActive();
        LevelFailInstructionText();
        while (!_TypeWritter.TypingCompleted)
        {

            yield return null;
        }
        Time.timeScale = 0;


    }
    public void LevelUPPanelActive()
    {

      levelUpPanel.SetActive(true);
        GamePlayPanel.SetActive(false);
  
        //Ads
        MyAdManager.Instance.ShowSequence(2);
        PlayerPrefs.SetInt("ShowLevels",1);
        // Progress is saved when the panel opens, before the player presses any button.
        UnlockNextLevelMethod();

        ADS.Instance.showADS("7");
    }
    public void LevelFailPanelActive()
    {

        levelFailedPanel.SetActive(true);
        GamePlayPanel.SetActive(false);
    
        //Ads
        MyAdManager.Instance.ShowSequence(0);
        
     
        Debug.Log("计费------------------------------------------游戏失败时弹出");
        UnsufficienctAmountPanel.share.showHealthUI();
    }

    public void ComplementTextLevelComplete()
    {
        // Uses the LevelNumber field read in Start; UnlockNextLevelMethod changes only the saved
        // key, not this field.
        _TypeWritter.AutoTypeMethod(LevelCompleteText[LevelNumber - 1]);
    }
    public void LevelFailInstructionText()
    {
        if (MineExploded)
        {
            // Integer Random.Range excludes its maximum, so any index from 0 to Length - 1 can be
            // picked.
            _TypeWritter.AutoTypeMethod(LevelFailText_Mines[Random.Range(0, LevelFailText_Mines.Length)]);
        }
        else if (gernadeKill)
        {
            _TypeWritter.AutoTypeMethod(LevelFailText_Grenad[Random.Range(0, LevelFailText_Grenad.Length)]);
        }
        else if (TimeOut)
        {
            _TypeWritter.AutoTypeMethod(LevelFailText_Time[Random.Range(0, LevelFailText_Time.Length)]);
        }
        else
        {
            Debug.Log("Code in else text");
            _TypeWritter.AutoTypeMethod(LevelFailTexts[Random.Range(0, LevelFailTexts.Length)]);
        }
    }
    public void UnlockNextLevelMethod()
    {

        // The saved LevelNumber goes up while the field keeps its old value, and the checks below
        // compare against that old value.
        PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);
        Debug.Log("-----------------this.LevelNumber:" + LevelNumber);
        Debug.Log("-----------------PlayerPrefs.GetInt(LevelNumber:" + PlayerPrefs.GetInt("LevelNumber"));
        Debug.Log("-----------------PlayerPrefs.GetInt(Difficulty:" + PlayerPrefs.GetInt("Difficulty"));
        Debug.Log("-----------------PlayerPrefs.GetInt(EasyLevelUnlock:" + PlayerPrefs.GetInt("EasyLevelUnlock"));
        Debug.Log("-----------------PlayerPrefs.GetInt(LevelNumber:" + PlayerPrefs.GetInt("LevelNumber"));

        if (PlayerPrefs.GetInt("Difficulty") == 0)
        {
            // Example: on easy, with EasyLevelUnlock at 4 and level 4 just won, the unlock goes up
            // to 5; winning level 2 again leaves it at 4. When it reaches 10, difficulty becomes 1
            // and the saved level resets to 1.
            if (PlayerPrefs.GetInt("EasyLevelUnlock") <= LevelNumber)
            {
                PlayerPrefs.SetInt("EasyLevelUnlock", PlayerPrefs.GetInt("EasyLevelUnlock") + 1);
                if (PlayerPrefs.GetInt("EasyLevelUnlock") >= 10)
                {
                    if (PlayerPrefs.GetInt("Difficulty") == 0)
                    {
                        PlayerPrefs.SetInt("Difficulty", 1);
                       
                    }
                    PlayerPrefs.SetInt("LevelNumber", 1);
                }
            }
        }
        else if (PlayerPrefs.GetInt("Difficulty") == 1)
        {
            if (PlayerPrefs.GetInt("MediamLevelUnlock") <= LevelNumber)
            {
                PlayerPrefs.SetInt("MediamLevelUnlock", PlayerPrefs.GetInt("MediamLevelUnlock") + 1);
                if (PlayerPrefs.GetInt("MediamLevelUnlock") >= 10)
                {
                    if (PlayerPrefs.GetInt("Difficulty") == 1)
                    {
                        PlayerPrefs.SetInt("Difficulty", 2);
                     
                    }
                    PlayerPrefs.SetInt("LevelNumber", 1);
                }
            }
        }
        else if (PlayerPrefs.GetInt("Difficulty") == 2)
        {
            // The hard tier only raises its unlock count; it has no cap, difficulty change or
            // level reset.
            if (PlayerPrefs.GetInt("HardLevelUnlock") <= LevelNumber)
            {
                PlayerPrefs.SetInt("HardLevelUnlock", PlayerPrefs.GetInt("HardLevelUnlock") + 1);

            }
        }
    }
    public void StartLevelObective()
    {
        LevelObjectPanel.SetActive(true);
        _TypeWritter._TextLabel = LevelObejctiveText;
        _TypeWritter.AutoTypeMethod(LevelObjectiveTxts[LevelNumber - 1]);
    }
    public void ObjectstartBtnClikck()
    {
        // Clears the flag set by the objective typing, so the win and fail coroutines do not pass
        // straight through their wait loops.
        _TypeWritter.TypingCompleted = false;
        LevelObjectPanel.SetActive(false);
        // Sets audio back to full volume only if it was at 0.
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
        }
        _Weaponselector.showAIM(true);
        LevelContainer.SetActive(true);
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
    }
}
