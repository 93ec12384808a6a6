/*
 * Destroyable object that explodes once its hitpoints reach zero. It spawns spawnobject and the
 * explosion effect and pushes each nearby collider that has a Rigidbody. Damage arrives by
 * message, as flamedamage sends 5 per particle hit, so 100 hitpoints take 20 hits.
 */
using UnityEngine;

public class explosive : MonoBehaviour {
	public Transform spawnobject;
	public GameObject explosion;
	public float hitpoints=100f;
	public float radius=3f;
	public float power=100f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (hitpoints<=0)
		{
        	Instantiate (spawnobject,transform.position,transform.rotation); 
			Instantiate(explosion,transform.position,Quaternion.identity);
			Vector3 explosionpos=transform.position;
			Collider[] colliders=Physics.OverlapSphere(explosionpos,radius);
			foreach(Collider hit in colliders)
			{
				if(hit.GetComponent<Rigidbody>()!=null)
				{
					Rigidbody rb=hit.GetComponent<Rigidbody>();
					rb.AddExplosionForce(power,explosionpos,radius, 3);
				}
			}
			// Destroying the object ends the per-frame check, so the blast runs only once.
			Destroy(gameObject);
 		}
	}
	void Damage(float damage)
	{
		hitpoints-=damage;
	}
}
