/*
 * Tracks the enemies and tasks left in a level and shows the counts in UI text every frame. Each
 * decrement decides what follows: a notification, activating the current level's task object, or a
 * level-up through GamePlayUIController. Other scripts reach it through the static _instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyCounter : MonoBehaviour {
	
	public static EnemyCounter _instance;

	public int TotalEnemies;

	public Text TotalEnemiesText;

	public Text TotalGernadText;

	public int EnemiesLeft;

	public int TaskTotal;

	public int TaskLeft;

	public GameObject[] Tasks;

	// Use this for initialization
	void Awake()
	{
		_instance = this;
	}

	void Start () {
		_instance = this;
		// Counters restart from the configured totals when the level starts.
		EnemiesLeft = TotalEnemies;
		TaskLeft = TaskTotal;
	}
	
	// Update is called once per frame
	void Update () {
		TotalEnemiesText.text = EnemiesLeft.ToString() + " / " + TotalEnemies.ToString();
		// Rereads the grenade count from PlayerPrefs every frame, so a stored change shows on the
		// next frame.
		StoreController.Instance.TotalGernades = PlayerPrefs.GetInt("TotalGernades");
		TotalGernadText.text = string.Empty+StoreController.Instance.TotalGernades;
	}

	public void TaskDec()
	{
		// Once no tasks remain, further calls do nothing.
		if (TaskLeft != 0) {
			TaskLeft--;
			if (TaskTotal!=0) {
				GamePlayNotificationController._instace.ShowGamePlayNotification();
				// LevelNumber counts from 1, so level 1 selects Tasks[0].
				if (Tasks [PlayerPrefs.GetInt ("LevelNumber") - 1] != null) {
					Tasks [PlayerPrefs.GetInt ("LevelNumber") - 1].SetActive (true);
					GamePlayNotificationController._instace.ShowGamePlayNotification();
				}
			}

			if (TaskLeft == 0) {
				GamePlayUIController.share.LevelUpMethod();
			}
		}
	}

	public void EnemyDec()
	{
		// Every call awards 100 coins, even when no enemies remain.
		StoreController.Instance.PurchasCoins (100);
		if (EnemiesLeft != 0) {
			EnemiesLeft--;

			// When the last enemy falls, TaskTotal picks what follows: 2 only notifies, 1
			// activates this level's task, and 0 levels up.
			if (EnemiesLeft == 0 && TaskTotal == 2) 
			{
				GamePlayNotificationController._instace.ShowGamePlayNotification();
			}
			else if(EnemiesLeft == 0 && TaskTotal == 1)
			{
				if (Tasks [PlayerPrefs.GetInt ("LevelNumber") - 1] != null) {
					Tasks [PlayerPrefs.GetInt ("LevelNumber") - 1].SetActive (true);
					GamePlayNotificationController._instace.ShowGamePlayNotification();
				}
			}
			else if(EnemiesLeft == 0 && TaskTotal == 0)
			{
				GamePlayUIController.share.LevelUpMethod();
			}

		} else if (EnemiesLeft == 0) {



			// A call made with zero enemies left runs the same TaskTotal choice again.
			if (EnemiesLeft == 0 && TaskTotal == 2) 
			{
				GamePlayNotificationController._instace.ShowGamePlayNotification();
			}
			else if(EnemiesLeft == 0 && TaskTotal == 1)
			{
				if (Tasks [PlayerPrefs.GetInt ("LevelNumber") - 1] != null) {
					Tasks [PlayerPrefs.GetInt ("LevelNumber") - 1].SetActive (true);
					GamePlayNotificationController._instace.ShowGamePlayNotification();
				}
			}
			else if(EnemiesLeft == 0 && TaskTotal == 0)
			{
				GamePlayUIController.share.LevelUpMethod();
			}

		}
	}

}
