/*
 * Plays a footstep clip with slightly random pitch on a collision when the AudioSource reports it
 * is not playing.
 */
using UnityEngine;

public class footsounds : MonoBehaviour {
	private AudioSource myaudio;
	public AudioClip[] Sounds;
	// Use this for initialization
	void Start () {
		myaudio=GetComponent<AudioSource>();
	}
	
	void OnCollisionEnter () {
	 if(!myaudio.isPlaying){
			int randomnumber=Random.Range(1,Sounds.Length);
			myaudio.clip=Sounds[randomnumber];
			myaudio.pitch=0.9f+0.1f*Random.value;
			myaudio.PlayOneShot(myaudio.clip);
			// Swaps the played clip into slot 0, which Range(1, Length) never picks. For example,
			// with 4 clips and pick 2, clip 0 moves to slot 2.
			Sounds[randomnumber]=Sounds[0];
			Sounds[0]=myaudio.clip;
		
		}
	}
}
