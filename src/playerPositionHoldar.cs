/*
 * Places the player, enables the content for the saved level, and sets that level's enemy and task
 * totals on the shared EnemyCounter. Awake reads the level number from PlayerPrefs and runs the
 * placement. Start then copies those totals into the remaining-enemy and remaining-task counters,
 * so it relies on Unity running Awake before Start. Level N uses PlayerPositions[N-1] and
 * LevelScontent[N-1], so both arrays need ten entries to cover every level.
 */
using UnityEngine;

public class playerPositionHoldar : MonoBehaviour
{
    /// <summary>
    /// Level number read from PlayerPrefs, which matches a case only from 1 to 10. Any other value,
    /// including 0 when the key is unset, leaves the player where it is and the totals unchanged.
    /// </summary>
    public int PlayerCurrentPosIndex;

    public GameObject Player;
    public Transform[] PlayerPositions;
    public GameObject[] LevelScontent;
    void Awake()
    {
        PlayerCurrentPosIndex = PlayerPrefs.GetInt("LevelNumber");
        PlayerPosintingMethod();
    }

   

    private void Start()
    {
        PlayerCurrentPosIndex = PlayerPrefs.GetInt("LevelNumber");
        // Resets the remaining counts from the totals set during Awake; for example, level 3
        // starts with 5 enemies left and 1 task left.
        EnemyCounter._instance.EnemiesLeft = EnemyCounter._instance.TotalEnemies;
        EnemyCounter._instance.TaskLeft = EnemyCounter._instance.TaskTotal;
    }

    public void PlayerPosintingMethod()
    {
        switch (PlayerCurrentPosIndex)
        {
            case 1:

                Player.transform.position = PlayerPositions[0].position;
                // Copies the marker's rotation as well as its position so the player faces the
                // marker's direction.
                Player.transform.eulerAngles = PlayerPositions[0].eulerAngles;
                EnemyCounter._instance.TotalEnemies = 3;
                EnemyCounter._instance.TaskTotal = 1;
              
                   LevelScontent[0].SetActive(true);
                  
                // One-time starter bonus: the first time level 1 loads, the flag is 0, so the
                // player receives 2 grenades and 1 health box and the flag is set to 1. Later
                // loads of level 1 skip this.
                if(PlayerPrefs.GetInt("PlayerLevel1Once") == 0)
                {
                    PlayerPrefs.SetInt("PlayerLevel1Once", 1);
                    StoreController.Instance.PurchaseGernades(2);
                    StoreController.Instance.PurchaseHealthBoxes(1);
                }




                break;
            case 2:
                Player.transform.position = PlayerPositions[1].position;
                Player.transform.eulerAngles = PlayerPositions[1].eulerAngles;
                LevelScontent[1].SetActive(true);
                EnemyCounter._instance.TotalEnemies = 4;
                EnemyCounter._instance.TaskTotal = 1;
                

               

                break;
            case 3:
                Player.transform.position = PlayerPositions[2].position;
                Player.transform.eulerAngles = PlayerPositions[2].eulerAngles;
                LevelScontent[2].SetActive(true);
                EnemyCounter._instance.TotalEnemies = 5;
                EnemyCounter._instance.TaskTotal = 1;
                
                break;
            case 4:
                Player.transform.position = PlayerPositions[3].position;
                Player.transform.eulerAngles = PlayerPositions[3].eulerAngles;
                LevelScontent[3].SetActive(true);
                EnemyCounter._instance.TotalEnemies = 4;
                // Levels 4 to 10 each have 2 tasks, while levels 1 to 3 have 1.
                EnemyCounter._instance.TaskTotal = 2;
                break;
            case 5:
                EnemyCounter._instance.TotalEnemies = 5;
                EnemyCounter._instance.TaskTotal = 2;
                Player.transform.position = PlayerPositions[4].position;
                Player.transform.eulerAngles = PlayerPositions[4].eulerAngles;
                LevelScontent[4].SetActive(true);
                break;

            case 6:
                EnemyCounter._instance.TotalEnemies = 7;
                EnemyCounter._instance.TaskTotal = 2;
                Player.transform.position = PlayerPositions[5].position;
                Player.transform.eulerAngles = PlayerPositions[5].eulerAngles;
                LevelScontent[5].SetActive(true);
                break;

            case 7:
                EnemyCounter._instance.TotalEnemies = 7;
                EnemyCounter._instance.TaskTotal = 2;
                Player.transform.position = PlayerPositions[6].position;
                Player.transform.eulerAngles = PlayerPositions[6].eulerAngles;
                LevelScontent[6].SetActive(true);
                break;
            case 8:
                Player.transform.position = PlayerPositions[7].position;
                Player.transform.eulerAngles = PlayerPositions[7].eulerAngles;
                LevelScontent[7].SetActive(true);
                EnemyCounter._instance.TaskTotal = 2;
                EnemyCounter._instance.TotalEnemies = 8;
                break;

            case 9:
                EnemyCounter._instance.TotalEnemies = 8;
                Player.transform.position = PlayerPositions[8].position;
                Player.transform.eulerAngles = PlayerPositions[8].eulerAngles;
                LevelScontent[8].SetActive(true);
                EnemyCounter._instance.TaskTotal = 2;
                break;

                

            case 10:
                Player.transform.position = PlayerPositions[9].position;
                Player.transform.eulerAngles = PlayerPositions[9].eulerAngles;
                LevelScontent[9].SetActive(true);
                EnemyCounter._instance.TotalEnemies = 10;
                EnemyCounter._instance.TaskTotal = 2;
                break;


        }
    }

}
