/*
 * Lets the player pick up a weapon by walking into this object's trigger, but only after every
 * enemy is gone. On the first valid pickup it marks the weapon as owned in PlayerPrefs, has the
 * weapon selector switch to it, counts down one task, grants grenades for bomb pickups, plays a
 * sound and hides the map marker and arrow. Entering while enemies remain instead sets every
 * registered NPC hunting the player and shows a two-second warning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class WeaponPicker : MonoBehaviour
{
    public weaponselector _weaponselector;
    /// <summary>
    /// Index handed to the weapon selector and used as the suffix of the "Weapon_" PlayerPrefs key
    /// that marks this weapon as owned.
    /// </summary>
    public int pickweaponindex;
    public NPCRegistry _NPCRegistry;
    public AudioSource audiobzr;
    public AudioClip buzzerClip;
    public AudioClip WeaponPickSound;
    public GameObject PointingArrow;
    /// <summary>
    /// Latches on the first valid pickup, so later trigger entries do nothing; nothing here resets
    /// it.
    /// </summary>
    public bool PlayOnce;
    void Start()
    {
        _weaponselector = FindObjectOfType(typeof(weaponselector)) as weaponselector;
        _NPCRegistry = FindObjectOfType(typeof(NPCRegistry)) as NPCRegistry;
        audiobzr = gameObject.GetComponent <AudioSource>();

    }

    
    void OnTriggerEnter(Collider col)
    {
        // Only a "Player"-tagged collider counts, and the pickup needs the enemy count to be
        // exactly zero.
        if (col.gameObject.tag == "Player" && EnemyCounter._instance.EnemiesLeft == 0)
        {
            if (!PlayOnce)
            {
                PlayOnce = true;

                if (PlayerPrefs.GetInt("Weapon_" + pickweaponindex) != 1)
                {

                    // WeaponStore reads the same key to decide which weapons are unlocked.
                    PlayerPrefs.SetInt("Weapon_" + pickweaponindex, 1);
                }
                
                _weaponselector.WeapomPick();
                // StartCoroutine runs each coroutine up to its first yield at once, so
                // selectWeapon's first step runs before currentWeapon is read for the hide call.
                StartCoroutine(_weaponselector.selectWeapon(pickweaponindex));
                StartCoroutine(_weaponselector.hidecurrentWeapon(_weaponselector.currentWeapon));
                // Stores the pick under the key WeaponStore loads as CurrentSelected.
                PlayerPrefs.SetInt("SlectedWeaponIndex", pickweaponindex);
                EnemyCounter._instance.TaskDec();

                if (this.gameObject.tag == "Bomb")
                {
                    Debug.Log("Bomb Detected");
                    // Each bomb pickup adds three grenades; for example, 2 becomes 5.
                    _weaponselector.grenade = _weaponselector.grenade + 3;
                }



                // Stops any buzzer clip left over from earlier early entries before the pickup
                // sound.
                if (audiobzr.isPlaying)
                {
                    audiobzr.Stop();
                }

                audiobzr.clip = WeaponPickSound;
                audiobzr.PlayOneShot(WeaponPickSound, 1.0f);
                gameObject.GetComponent<MapMarker>().isActive = false;

                // The notification is hidden only once no tasks remain.
                if (EnemyCounter._instance.TaskLeft == 0)
                {
                    GamePlayNotificationController._instace.HideGamePlayNotification();
                }

                PointingArrow.SetActive(false);

            }
            
        }
        else if (col.gameObject.tag == "Player" && EnemyCounter._instance.EnemiesLeft != 0)
        {

            // Every early entry starts its own coroutine, and each one hides the notification
            // after its own two seconds.
            StartCoroutine(GameplayNotificationHostage());

        }



    }

    IEnumerator GameplayNotificationHostage()
    {
        // Entering too early alerts every NPC in the registry, not only nearby ones.
        foreach (AI ai in _NPCRegistry.Npcs)
        {
            ai.huntPlayer = true;
        }
        
        audiobzr.clip = buzzerClip;

        // Plays only if nothing is already playing, so repeated entries don't restart the buzzer.
        if(!audiobzr.isPlaying)
        {
            audiobzr.Play();
        }
        
        GamePlayNotificationController._instace.ShowGamePlayNotification();
        GamePlayNotificationController._instace._notificationText.text = "请先消灭所有敌人!";
        
        yield return new WaitForSeconds(2f);
        GamePlayNotificationController._instace.HideGamePlayNotification();

    }
    // Update is called once per frame
    void Update()
    {

    }
}
