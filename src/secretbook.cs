/*
 * Makes a pickup trigger. When the player touches it with no enemies left, it counts one task done
 * and plays a pickup sound. While enemies remain, it turns every registered NPC against the player
 * and shows a warning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class secretbook : MonoBehaviour {
    public NPCRegistry _NPCRegistry;
    public AudioSource audiobzr;
    public AudioClip buzzerClip;
    public AudioClip BookPickSound;
    public GameObject PointingArrow;
    public bool playonce;
    // Use this for initialization
    void Start () {
        _NPCRegistry = FindObjectOfType(typeof(NPCRegistry)) as NPCRegistry;
        audiobzr=gameObject.GetComponent<AudioSource>();
        
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag=="Player" && EnemyCounter._instance.EnemiesLeft == 0 )
        {
            if (!playonce)
            {
                // The object lasts one more second after pickup, so this flag keeps repeated
                // touches in that time from counting the task again.
                playonce = true;
                EnemyCounter._instance.TaskDec();
                // The one-second delay gives the pickup sound time to start on this object's
                // AudioSource before the object is removed.
                Destroy(gameObject, 1f);
                gameObject.GetComponent<MapMarker>().isActive = false;
                if (audiobzr.isPlaying) {
                    audiobzr.Stop();
                }
                audiobzr.clip = BookPickSound;
                audiobzr.PlayOneShot(BookPickSound, 1f);
                // TaskLeft is read after TaskDec, so the last book picked up sees 0 and clears the
                // panel.
                if (EnemyCounter._instance.TaskLeft == 0 ) {
                    GamePlayNotificationController._instace.HideGamePlayNotification();
                }
            }

       }
        else if (col.tag =="Player" && EnemyCounter._instance.EnemiesLeft != 0)
        {
            StartCoroutine(GameplayNotificationHostage());
        }
    }

    IEnumerator GameplayNotificationHostage()
    {
        foreach (AI ai in _NPCRegistry.Npcs) { 
            ai.huntPlayer = true;
        }
        audiobzr.clip = buzzerClip;
        // The buzzer is only started when nothing is playing, so repeated touches do not restart
        // it.
        if (!audiobzr.isPlaying) {
            audiobzr.Play();
        }
        GamePlayNotificationController._instace.ShowGamePlayNotification();
        GamePlayNotificationController._instace._notificationText.text = "请先消灭所有敌人!";
        // Each touch starts its own coroutine, so a touch from an earlier coroutine can hide a
        // newer warning sooner than two seconds.
        yield return new WaitForSeconds(2f);
        GamePlayNotificationController._instace.HideGamePlayNotification();

    }
}
