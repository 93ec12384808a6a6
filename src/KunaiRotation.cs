using UnityEngine;

public class KunaiRotation : MonoBehaviour
{
    public float xSpeed, ySpeed, zSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speeds are in degrees per second, and scaling by deltaTime keeps the spin independent of
        // frame rate.
        transform.Rotate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);
    }
}
