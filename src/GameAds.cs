/*
 * Shows one sprite from AllAdsTextures in this object's Image, and a download click opens the
 * AllGamesURL entry at the same GameIndex, so both arrays are read by that one index. With
 * RandomMode off, the sprite advances every 5 seconds after a first 5 second wait and wraps to the
 * start. With it on, one random sprite is picked at start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameAds : MonoBehaviour {
    public Sprite[] AllAdsTextures;
    public string[] AllGamesURL;
    public int GameIndex;
    public int TotalAds;
    public Image Ad;
    public bool RandomMode;
    // Use this for initialization
    void Start()
    {
        Ad = this.gameObject.GetComponent<Image>();
        // Holds the last valid index, not the count: 4 sprites give 3.
        TotalAds = AllAdsTextures.Length - 1;
        if (!RandomMode)
        {
            InvokeRepeating("ShowRandomAds", 5f, 5f);
        }
        else
        {
            ShowRandomAds();
        }
    }
    public void ShowRandomAds()
    {
        if (!RandomMode)
        {
            if (GameIndex < TotalAds)
            { GameIndex++;  }
            else { GameIndex = 0; }
        }
        else
        {
            // Random.Range with int bounds excludes the upper bound, so TotalAds + 1 lets the last
            // sprite be picked.
            GameIndex=Random.Range(0, TotalAds + 1);
        }
       
        Ad.sprite = AllAdsTextures[GameIndex];
    }
    public void DownloadBtnClick()
    {
        if (ConnectionavailabiltyModified.share.InternetConectionAvailable() == false)
        {
            ConnectionavailabiltyModified.share.ShowNonetworkPanel();
            return;
        }
        Application.OpenURL(AllGamesURL[GameIndex]);
    }
	
    IEnumerator NextAds()
    {
        while (true)
        {
            Debug.Log("Code in  Couroutine");
            ShowRandomAds();
                yield return new WaitForSeconds(2);
                Debug.Log("Code in  Couroutine Repeat");
                GameIndex++;
                 ShowRandomAds();
        }

       
    }
   
}
