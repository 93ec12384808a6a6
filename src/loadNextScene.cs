using UnityEngine;
using UnityEngine.SceneManagement;
public class loadNextScene : MonoBehaviour
{
    public GameObject DailyRewardPanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayBtnClick()
    {
        // Scene indices follow build order: Play loads 2 and Back loads 1.
        SceneManager.LoadScene(2);
    }
   
    public void BackBtnClick()
    {
        SceneManager.LoadScene(1);
    }
    public void ShowDailyRewardPanel()
    {
        DailyRewardPanel.SetActive(true);
    }



    public void RevealAchievement(int index)
    {
    }
}
