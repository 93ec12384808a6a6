/*
 * Holds on-screen weapon button state in public flags for other scripts to read, and runs the
 * actions those buttons trigger. Start finds the weapon selector and publishes this instance
 * through the static _instance, so the purchase methods need Start to have run first. Zoom toggles
 * a flag and fires m_MyEvent, while fire stays true from press to release.
 */
using UnityEngine;
using UnityEngine.Events;
public class FPSWeaponInputController : MonoBehaviour
{
    //This allows for subscribers to add methods to be fired during an event.  To fire the events, call the Invoke method of the event stored here.
    public bool isFirePressed;
    public bool isZoomPressed;
    public bool isCrouched;
    public static FPSWeaponInputController _instance;
    public UnityEvent m_MyEvent;
    private playercontroller _playercontroller;
    // controle button
    public GameObject SitBtn;
    public GameObject StandBtn;
    public weaponselector _WeaponInventery;
    void Start()
    {

        _playercontroller = FindObjectOfType(typeof(playercontroller)) as playercontroller;
         _WeaponInventery = FindObjectOfType(typeof(weaponselector)) as weaponselector;
        // The event is created here only when none was set, so ZoomPressed can always invoke it.
        if (m_MyEvent == null)
        {
            m_MyEvent = new UnityEvent();
        }
        _instance = this;
    }
    public void ZoomPressed()
    {
        isZoomPressed = !isZoomPressed;
       
        m_MyEvent.Invoke();
    }
    public void FirePressed()
    {
        isFirePressed = true;
        

    }
    public void FirePUnressed()
    {
        isFirePressed = false;
        
    }
    public void Crouched()
    {
        
        isCrouched = !isCrouched;
        // After the toggle, the button that is shown is the one that undoes the current pose.
        if (isCrouched)
        {
            StandBtn.SetActive(true);
            SitBtn.SetActive(false);
        }
        else
        {
            SitBtn.SetActive(true);
            StandBtn.SetActive(false);
        }
    }
    public void ResetInput()
    {
        // Crouch state is left as it is.
        isFirePressed = false;
        isZoomPressed = false;
    }
    public void PurchaseBullet()
    {
        _WeaponInventery.PickAmmo(1, 10);
    }
    public void PurchaseGernades()
    {
        _WeaponInventery.grenade = _WeaponInventery.grenade + 10;
    }
}
