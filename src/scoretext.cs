using UnityEngine;
using UnityEngine.UI;

public class scoretext : MonoBehaviour {
    public Text ScoreText;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Adding string.Empty turns the score into text; the text is rewritten every frame.
        ScoreText.text =string.Empty+ StoreController.Instance.score;
        

    }
}
