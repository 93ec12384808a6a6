using UnityEngine;

public class levelup : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
        // Contact only logs the name of an object tagged Player.
        if (col.gameObject.tag=="Player")
        {
            Debug.Log("Collided" + col.gameObject.name);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
