using UnityEngine;

public class flamedamage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnParticleCollision(GameObject other)
	{
		// Each particle hit sends 5 damage to the object or any parent with Damage. Objects
		// without a receiver are ignored.
		other.SendMessageUpwards("Damage",5f,SendMessageOptions.DontRequireReceiver);
	}
}
