/*
 * Stores the chosen difficulty index in PlayerPrefs under the key Difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficuiltyController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	public void GameDifficulty (int index)
	{
		PlayerPrefs.SetInt ("Difficulty", index);
	}
}
