/*
 * Plays one randomly chosen clip at a slightly randomized pitch when the object starts, then swaps
 * that clip into slot 0.
 */
using UnityEngine;

public class playrandomsound : MonoBehaviour {
	AudioSource myaudio;

	public AudioClip[] Sounds;

	void Start () {
		myaudio = GetComponent<AudioSource> ();
		int chosen = Random.Range (1, Sounds.Length);
		myaudio.clip = Sounds [chosen];
		myaudio.pitch = 0.9f + 0.1f * Random.value;
		myaudio.PlayOneShot (myaudio.clip);
		Sounds [chosen] = Sounds [0];
		Sounds [0] = myaudio.clip;
	
	}
	

}
