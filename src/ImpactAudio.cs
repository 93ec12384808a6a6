/*
 * Plays a random impact clip at a pitch between 0.9 and 1.0 when a collision is hard enough and
 * nothing is playing.
 */
using UnityEngine;

public class ImpactAudio : MonoBehaviour {

    private AudioSource myaudio;
    public AudioClip[] impactSounds;
	// Use this for initialization
	void Awake () {
        myaudio = GetComponent<AudioSource>();
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.relativeVelocity.magnitude > 2 && !myaudio.isPlaying)
        {
            // Slot 0 is excluded from the draw and the chosen clip is swapped into it, so one
            // sound never plays twice in a row.
            var r = Random.Range(1, impactSounds.Length);
            myaudio.clip = impactSounds[r];
            myaudio.pitch = 0.9f + (0.1f * Random.value);
            myaudio.PlayOneShot(myaudio.clip);
            impactSounds[r] = impactSounds[0];
            impactSounds[0] = myaudio.clip;
        }

    }
	
}
