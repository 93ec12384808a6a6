/*
 * Stores the chosen game mode in PlayerPrefs under GameMode, with 0 for alone and 1 for team.
 */
using UnityEngine;

public class GameModeCotroller : MonoBehaviour {

	public void AloneGameMode()
    {
        PlayerPrefs.SetInt("GameMode", 0);
    }
    public void TeamGameMode()
    {
        PlayerPrefs.SetInt("GameMode", 1);
    }
}
