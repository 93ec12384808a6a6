/*
 * Lets the player spend a stored health packet to refill hit points to full, and keeps a text
 * label showing how many packets remain. Start finds the player and weapon selector in the scene,
 * and the button handler reads and writes the player's hitpoints and the count held by the shared
 * StoreController.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthManager : MonoBehaviour
{
    public Text RemainingHealthPacketsTxt;
    public GameObject sufficientHealthPnl;

    [SerializeField]
    private playercontroller _playercontroller;
    [SerializeField]
    private weaponselector _weaponselector;
    void Start()
    {
        _playercontroller = FindObjectOfType(typeof(playercontroller)) as playercontroller; 
        _weaponselector = FindObjectOfType(typeof(weaponselector)) as weaponselector; 
        RemainingHealthPacketsTxt.text = StoreController.Instance.TotalHealthPackets.ToString();
            
    }
    IEnumerator RemoveAfterSeconds(int seconds, GameObject obj)
    {
        yield return new WaitForSeconds(seconds);
        obj.SetActive(false);

    }
    public void HealPlayerBtclick()
    {
        // A player at zero hit points cannot heal, but the label below is still refreshed.
        if (_playercontroller.hitpoints != 0f)
        {
            if (_playercontroller.hitpoints != 100f)
            {
                // With no packets left, shows the shortage panel and hides the aim instead of
                // healing.
                if (StoreController.Instance.TotalHealthPackets != 0)
                {
                    _playercontroller.hitpoints = 100f;
                    _playercontroller.HealthBar.fillAmount = 1f;
                    StoreController.Instance.ConsumeHealthBoxes(1);
                }
                else
                {
                    UnsufficienctAmountPanel.share.showHealthUI();
                    _weaponselector.showAIM(false);
                    Debug.Log("Health==" + PlayerPrefs.GetInt("Health"));

                }
            }
            else
            {
                ADS.Instance.showToastU("当前满血不能使用");
            }
        }
        RemainingHealthPacketsTxt.text = StoreController.Instance.TotalHealthPackets.ToString();


    }

    void Update()
    {
        // Refreshed every frame, so packet counts changed elsewhere show here too.
        RemainingHealthPacketsTxt.text = StoreController.Instance.TotalHealthPackets.ToString();
    }
}
