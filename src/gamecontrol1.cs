using UnityEngine;
using UnityEngine.SceneManagement;

public class gamecontrol1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Control Freak 2 reports true only on the frame the button goes down.
		if(ControlFreak2.CF2Input.GetButtonDown("Quit"))
		{
			// This has no effect when running inside the Unity editor.
			Application.Quit();
		}
	}
	public void restart()
	{
		// Loads the scene by name, so a scene called "corridors" must be in the build.
		SceneManager.LoadScene("corridors");
	}
	
}
