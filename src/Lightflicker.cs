/*
 * Flickers the attached Light by mapping Perlin noise over time onto the min to max intensity
 * range.
 */
using UnityEngine;




public class Lightflicker : MonoBehaviour {

	private Light mylight;
	private float RandomIntensity;

	public float minFlickerIntensity = 0.5f;
	public float maxFlickerIntensity = 2.5f;
	

	void Start () {
		// A random noise row per instance keeps several lights from flickering in step.
		RandomIntensity = Random.Range (0.0f, 6.0f);
	}
	

	void Update () {
		float perlinNoise = Mathf.PerlinNoise (RandomIntensity, Time.time);
		mylight = this.GetComponent<Light> ();
		mylight.intensity = Mathf.Lerp (minFlickerIntensity, maxFlickerIntensity, perlinNoise);
	}
}
