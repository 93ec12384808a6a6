/*
 * Sets and shows the mission message for the current level and starts the countdown that goes with
 * it. The level comes from PlayerPrefs LevelNumber. Levels 1 to 3 always set a message and a
 * timer. Levels 4 to 10 change nothing unless all enemies are gone and TaskLeft is 2 or 1.
 * Whatever branch runs, the panel is then shown with the fade-in flags set, so a call that matches
 * no branch shows the previous text again. Timer._instance and EnemyCounter._instance must exist
 * before a call.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayNotificationController : MonoBehaviour {
    public Animator AnimatorComponent;
    public GameObject notificationPanel;
    public Text _notificationText;
    /// <summary>
    /// It is set in Start, so a call from another script that runs before Start finds it null.
    /// </summary>
    public static GamePlayNotificationController _instace;
	// Use this for initialization
	void Start ()
    {
        _instace = this;
        // The Animator is read from the text's object, not from this one, so the fade flags drive
        // the text.
        AnimatorComponent = _notificationText.GetComponent<Animator>();
	}
	public void ShowGamePlayNotification()
    {
      

        // Levels 1 and 2 give 60 seconds and level 3 gives 30. Each level is tested separately, so
        // a level outside 1 to 10 skips straight to showing the panel.
        if (PlayerPrefs.GetInt("LevelNumber") == 1)
        {
            _notificationText.text = "倒记时间内在小地图上找到冲锋枪!";
            Timer._instance.startTimer(60);
            Timer._instance.TimerPanel.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelNumber") == 2)
        {
            _notificationText.text = "倒记时间内在小地图上找到秘密文档!";
            Timer._instance.startTimer(60);
            Timer._instance.TimerPanel.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelNumber") == 3)
        {
            _notificationText.text = "跟随雷达找到人质的确切位置！";
            Timer._instance.startTimer(30);
            Timer._instance.TimerPanel.SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelNumber") == 4)
        {
            // Two stages. For example, after the last enemy falls with TaskLeft at 2, a call hides
            // the timer. Once TaskLeft drops to 1, the next call shows the timer and restarts it
            // at 60 seconds. Any other state leaves text and timer unchanged.
            if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 2)
            {
                Timer._instance.TimerPanel.SetActive(false);
                _notificationText.text = "找到火箭发射器摧毁敌人的坦克";
            }
            else if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 1)
            {
                Timer._instance.TimerPanel.SetActive(true);
                Timer._instance.startTimer(60);
                _notificationText.text = "找到陆军坦克，用火箭发射器及时摧毁它";
            }

        }
        if (PlayerPrefs.GetInt("LevelNumber") == 5)
        {

            if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 2)
            {
                Timer._instance.TimerPanel.SetActive(false);
                _notificationText.text = "跟着雷达找到遥控炸弹";
            }
            else if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 1)
            {
                _notificationText.text = "在雷达上定位陆军坦克，在其上安装炸弹并及时摧毁";
                Timer._instance.TimerPanel.SetActive(true);
                Timer._instance.startTimer(60);
            }

        }
        if (PlayerPrefs.GetInt("LevelNumber") == 6)
        {
            if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 2)
            {
                _notificationText.text = "找到人质并帮助他逃出去";
                Timer._instance.TimerPanel.SetActive(false);
            }
            else if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 1)
            {
                Timer._instance.startTimer(60);
                Timer._instance.TimerPanel.SetActive(true);
                _notificationText.text = "在倒记时间前把人质带到直升机上";

            }
        }
        if (PlayerPrefs.GetInt("LevelNumber") == 7)
        {
            // From level 7 on, the two-task stage leaves the timer panel as it was.
            if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 2)
            {
                _notificationText.text = "在雷达里找到秘密文件";
            }
            else if (EnemyCounter._instance.TaskLeft == 1 && EnemyCounter._instance.EnemiesLeft == 0)
            {
                _notificationText.text = "跟着雷达，乘直升机逃走！";
                Timer._instance.startTimer(60);
                Timer._instance.TimerPanel.SetActive(true);
            }
        }
        // Levels 8 to 10 follow the same two-stage pattern as level 7.
        if (PlayerPrefs.GetInt("LevelNumber") == 8)
        {
            if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 2)
            {
                _notificationText.text = "把武器换成遥控炸弹，把它放在敌人的坦克上。";
            }
            else if (EnemyCounter._instance.TaskLeft == 1 && EnemyCounter._instance.EnemiesLeft == 0)
            {
                Timer._instance.TimerPanel.SetActive(true);
                _notificationText.text = "跟着雷达，乘直升机逃走，一些敌人还在那里被包围！";
                Timer._instance.startTimer(60);
            }
        }
        if (PlayerPrefs.GetInt("LevelNumber") == 9)
        {
            if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 2)
            {
                _notificationText.text = "把你的武器换成火箭发射器，发射雷达显示的护身符室！";
            }
            else if (EnemyCounter._instance.TaskLeft == 1 && EnemyCounter._instance.EnemiesLeft == 0)
            {
                Timer._instance.TimerPanel.SetActive(true);
                _notificationText.text = "好工作在直升机起飞前超时！";
                Timer._instance.startTimer(60);
            }
        }
        if (PlayerPrefs.GetInt("LevelNumber") == 10)
        {
            if (EnemyCounter._instance.EnemiesLeft == 0 && EnemyCounter._instance.TaskLeft == 2)
            {
                _notificationText.text = "跟着雷达，引爆坦克！";
            }
            else if (EnemyCounter._instance.TaskLeft == 1 && EnemyCounter._instance.EnemiesLeft == 0)
            {
                Timer._instance.TimerPanel.SetActive(true);
                _notificationText.text = "跟着雷达，乘直升机逃走！";
                Timer._instance.startTimer(60);
            }
        }
        FadIn();
        notificationPanel.SetActive(true);
    }
    public void HideGamePlayNotification()
    {
        FadOut();
       
        notificationPanel.SetActive(false);
    }
    public void ShowRunTimeNotification()
    {
        // Shows the panel with whatever text it already holds, without touching the timer.
        FadIn();
        notificationPanel.SetActive(true);
    }
    public void FadIn()
    {
        // Play stays true after FadOut, which only swaps FadeIN and Fadeout. These strings must
        // match the Animator's parameter names.
        AnimatorComponent.SetBool("Play", true);

        AnimatorComponent.SetBool("FadeIN", true);
        AnimatorComponent.SetBool("Fadeout", false);
    }
    public void FadOut()
    {
        AnimatorComponent.SetBool("FadeIN", false);
        AnimatorComponent.SetBool("Fadeout", true);
    }
}
