/*
 * Drives a hostage that follows the player once freed. When the player enters its trigger with no
 * enemies left, it hides the arrow and map marker, lowers the task count through EnemyCounter and
 * starts following; playerReached then makes Update chase or stop each frame. If enemies remain, a
 * coroutine sets huntPlayer on every NPC in the registry, loops a buzzer and shows a two-second
 * notification. Start caches the components and player reference that every other method relies
 * on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hostage : MonoBehaviour
{
    public Animator HostageAnim;
    public AudioSource audiobzr;
    public AudioClip buzzerClip;
    public AudioClip PlayerFowllowClip;
    public GameObject PointingArrow;
    public UnityEngine.AI.NavMeshAgent _NavMeshAgent;
    public GameObject _Player;
    public NPCRegistry _NPCRegistry;
    /// <summary>
    /// Compared against the straight-line distance to the player; at or below it Update clears the
    /// agent's path.
    /// </summary>
    public float StopDistance;


    /// <summary>
    /// Set on the first qualifying entry, so TaskDec and the follow setup run only once per
    /// hostage.
    /// </summary>
    public bool playerReached;
    // Start is called before the first frame update
    void Start()
    {
        HostageAnim = gameObject.GetComponent<Animator>();
        _Player = GameObject.FindGameObjectWithTag("Player");
        _NPCRegistry = FindObjectOfType(typeof(NPCRegistry)) as NPCRegistry;
        audiobzr = gameObject.GetComponent<AudioSource>();
        _NavMeshAgent = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
    }
    void HostageFolloPlayer()
    {
        HostageAnim.SetInteger("AnimState",1);
        _NavMeshAgent.SetDestination(_Player.transform.position);
        audiobzr.clip = PlayerFowllowClip;

        audiobzr.PlayOneShot(PlayerFowllowClip, 1f);
        transform.LookAt(_Player.transform);
       
    }
    private void OnTriggerEnter(Collider col)
    {
        // Rescue needs EnemiesLeft to be exactly zero.
        if(col.gameObject.tag=="Player" && EnemyCounter._instance.EnemiesLeft==0 && playerReached==false )
        {
            PointingArrow.SetActive(false);
            EnemyCounter._instance.TaskDec();
            gameObject.GetComponent<MapMarker>().isActive = false;
            if (EnemyCounter._instance.TaskLeft==0)
            {
                GamePlayNotificationController._instace.HideGamePlayNotification();
            }

            // Stops the looping buzzer started by GameplayNotificationHostage before the follow
            // sound plays.
            if (audiobzr.isPlaying)
            {
                audiobzr.Stop();
            }
            HostageFolloPlayer();
            playerReached = true;
        }
        else if (col.gameObject.tag == "Player" && EnemyCounter._instance.EnemiesLeft != 0)
        {
            // Each entry while enemies remain starts another coroutine, so the notification and
            // NPC alert repeat.
            StartCoroutine(GameplayNotificationHostage());
        }
    }
    IEnumerator GameplayNotificationHostage()
    {
        foreach (AI item in _NPCRegistry .Npcs)
        {
            item.huntPlayer =true;
        }
        // The buzzer keeps looping after the notification hides; only a later successful rescue
        // stops it.
        audiobzr.loop = true;
        audiobzr.clip = buzzerClip;
        if (!audiobzr.isPlaying)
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
        if (playerReached)
        {
            // Within StopDistance it stops and faces the player in state 1. Farther away it runs in
            // state 2 and retargets the agent every frame, because the player keeps moving.
            if (Vector3.Distance(transform.position,_Player.transform.position)<= StopDistance)
            {
                HostageAnim.SetInteger("AnimState",1);
                transform.LookAt(_Player.transform);
                _NavMeshAgent.ResetPath();

            }
            else
            {
                HostageAnim.SetInteger("AnimState", 2);
                transform.LookAt(_Player.transform);
                _NavMeshAgent.SetDestination(_Player.transform.position);

            }
        }
    }
}
