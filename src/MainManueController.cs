/*
 * Runs a main-menu screen. It shows either a current panel or a next panel, based on a
 * "ShowLevels" flag kept in PlayerPrefs. It opens settings, store and external link pages, and
 * sends ad, reward and exit requests through ADS. For rewards and exit, the object name and a
 * callback method name are passed as strings, so those public callbacks must keep their names.
 */
using UnityEngine;

public class MainManueController : MonoBehaviour {

	public static MainManueController share;

	//:: Unity Settings
	[SerializeField] private GameObject NextPanel;
	[SerializeField] private GameObject CurrentPanel;
	[SerializeField] private GameObject SettingPanel;
	[SerializeField] public string MoreGamesURL;
	[SerializeField] public string RateUSURL;
	[SerializeField] public string PrivacyPolicyURL;
	[SerializeField] public GameObject StorePanel;

	public GameObject Exitpanel;
	public GameObject ExitButton;

	private void Awkake(){
		share = this;
		if(PlayerPrefs.GetInt("ShowLevels") == 1){
			CurrentPanel.SetActive (false);
			NextPanel.SetActive (true);
            PlayerPrefs.SetInt("ShowLevels", 0);
		}else if(PlayerPrefs.GetInt("ShowLevels") == 0){
			CurrentPanel.SetActive (true);
			NextPanel.SetActive (false);
		}
	}
	void Start(){
		share = this;
		// A stored 1 shows the next panel and clears the flag to 0, so it happens once per set. A
		// value other than 0 or 1 leaves both panels as they are.
		if(PlayerPrefs.GetInt("ShowLevels") == 1){
			CurrentPanel.SetActive (false);
			NextPanel.SetActive (true);
            PlayerPrefs.SetInt("ShowLevels", 0);
		}else if(PlayerPrefs.GetInt("ShowLevels") == 0){
			CurrentPanel.SetActive (true);
			NextPanel.SetActive (false);
		}
        Debug.Log("ShowLevels==" + PlayerPrefs.GetInt("ShowLevels"));
        ADS.Instance.showADS("11");
        if (ADS.Instance.getType() == 2) {
            ExitButton.SetActive(false);
        }
	}

    public void PlayButtonClick() {
		PlayerPrefs.SetInt ("GameMode", 0);
		CurrentPanel.SetActive (false);
		NextPanel.SetActive (true);
		MyAdManager.Instance.ShowSequence (0);
        ADS.Instance.showADS("8");

	}

	public void MoreGamesBtnClick() {
        // Each link button checks the connection first. With no connection it shows the no-network
        // panel and returns without opening the URL.
        if (!ConnectionavailabiltyModified.share.InternetConectionAvailable ()) {
			ConnectionavailabiltyModified.share.ShowNonetworkPanel ();
			return;
		}
		Application.OpenURL (MoreGamesURL);
	}

	public void RateUsBtnClick() {
        if (!ConnectionavailabiltyModified.share.InternetConectionAvailable ()) {
			ConnectionavailabiltyModified.share.ShowNonetworkPanel ();
			return;
		}
		Application.OpenURL (RateUSURL);
	}

	public void PrivacyBtnClick() {
        if (!ConnectionavailabiltyModified.share.InternetConectionAvailable ()) {
			ConnectionavailabiltyModified.share.ShowNonetworkPanel ();
			return;
		}
		Application.OpenURL (PrivacyPolicyURL);
	}

	public void ShareBtnClick() {
		SocialNetworks.ShareURL ("MissionIGICommandoCoverAttackFPSShooter2018", "https://play.google.com/store/apps/details?id=com.example.shootergame");
	}

	public void SettingBtnClick() {
		SettingPanel.SetActive (true);
        ADS.Instance.showADS("1");
	}

	public void QuitBtnClick() {
		if (!Exitpanel.activeInHierarchy) {
            Debug.Log("--------------------退出游戏");
            ADS.Instance.exitGame("0");
        }
	}

    public void showVideoAdWithCins() {
        ADS.Instance.log("------showVideoADS--------------showVideoAdWithCins");
        // The object name and "CallBack_showVideoAdWithCins" together name the method that
        // receives the ad result, so renaming either one breaks the reward.
        ADS.Instance.showVideoADS(gameObject.name, "CallBack_showVideoAdWithCins", "2");
    }
    public void CallBack_showVideoAdWithCins(string msg) {
        // Only the exact string "success" grants the reward of 100 coins, 1 grenade and 1 health
        // box. Calling Equals on the literal means a null msg does not throw.
        if ("success".Equals(msg)) {
            StoreController.Instance.PurchasCoins2(100);
            StoreController.Instance.PurchaseGernades2(1);
            StoreController.Instance.PurchaseHealthBoxes2(1);
        }
       
    }

    // Update is called once per frame
    void Update () {
		// GetKeyDown reports only the frame the key goes down, so holding Escape asks once.
		if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape) == true) {
            // Escape is ignored while the exit panel is already shown in the hierarchy.
            if (!Exitpanel.activeInHierarchy) {
                ADS.Instance.exitGame(this.gameObject.name, "CallBack_YesExit", "0");
            }
        }
	
	}

    public void CallBack_YesExit(string msg) {
        // The null check runs first, so Equals is never called on a null msg.
        if (msg != null && msg.Equals("success")) {
            YesExit();
        }
    }

    public void YesExit() {
        Application.Quit();
        // Resetting ShowLevels to 0 makes the next launch open on the current panel.
        PlayerPrefs.SetInt("ShowLevels", 0);
    }
	public	void NoExit(){
		if (Exitpanel.activeInHierarchy) {
			Exitpanel.SetActive (false);
		}
	}

	public void StoreBtnClick(){
		StorePanel.SetActive (true);
	}
}
