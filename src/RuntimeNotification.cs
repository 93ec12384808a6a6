/*
 * Gives other scripts a static handle for putting a text message on the gameplay notification
 * panel. Each call starts a coroutine on this object that shows the panel, writes the text and
 * hides the panel five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RuntimeNotification : MonoBehaviour
{
    public static RuntimeNotification share;
    
    void Start ()
    {
        // Other scripts reach this component through share, which stays null until Start has run.
        share = this;
    }

    public void ShowRunTimeNotification(string Notification)
    {
        StartCoroutine(GameplayNotificationTankAmmo(Notification));
    }

    /// <summary>
    /// Puts the notification on the shared panel and hides that panel after five seconds.
    /// </summary>
    IEnumerator GameplayNotificationTankAmmo(string Notification)
    {
        GamePlayNotificationController._instace.ShowRunTimeNotification(); 
        GamePlayNotificationController._instace._notificationText.text = Notification;
        yield return new WaitForSeconds(5f);
        GamePlayNotificationController._instace.HideGamePlayNotification();
    }

    public void HideRunTimeNotification()
    {
        // Hides the panel at once but does not stop a running coroutine, so that coroutine still
        // calls hide when its timer ends.
        GamePlayNotificationController._instace.HideGamePlayNotification();
    }
}
