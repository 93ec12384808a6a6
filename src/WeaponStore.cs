/*
 * Runs a weapon shop screen that shows one weapon at a time as a 3D mesh with an info panel, plus
 * buttons to browse, buy and equip. Ownership lives in PlayerPrefs under "Weapon_" keys, shared
 * with the pickups, and UnlockedWeapons copies it into each Weapon's Locked flag. The equipped
 * choice is kept under "SlectedWeaponIndex". Browse buttons only change currentWeaponindex. Update
 * then calls WeaponShow every frame, which shows the matching mesh and panel and refreshes the
 * buttons and price text. Purchases spend coins through StoreController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponStore : MonoBehaviour {

 [SerializeField]
 private Weapon[] AllWeapons;

 [SerializeField]
 public GameObject[] AllWeapon3DMesh;

 [SerializeField]
 public List<int> unlockedWeaponIndexs;

 [SerializeField]
 public int currentWeaponindex;

 [SerializeField]
 public int unlockedweapons;

 [SerializeField]
 public int CurrentSelected;

 [SerializeField]
 public GameObject ConfirmPurchasepanel;

 [SerializeField]
 public Text WeaponPrice;

 [SerializeField]
 public GameObject BuyButton;

 [SerializeField]
 public GameObject EquipedButton;

 public GameObject[] WeaponInfo;

 public GameObject Currentpanel, PrevPanel, NextPanel;

 /// <summary>
 /// Set in Awake so other objects can reach the store; a later instance overwrites it.
 /// </summary>
 public static WeaponStore share;
 void Awake()
 {
  share = this;
 }

 void OnDisable()
 {
  
 }

 void Start()
 {

  CurrentSelected = PlayerPrefs.GetInt("SlectedWeaponIndex");
  unlockedweapons = PlayerPrefs.GetInt("UnlockedWeaponIndex");
  
  // On the first run this sets the flag and gives weapon 0, so the first weapon starts owned.
  if (PlayerPrefs.GetInt("RepeatOnce") == 0)
  {
   PlayerPrefs.SetInt("RepeatOnce", 1);
   PlayerPrefs.SetInt("Weapon_" + 0, 1);
  }
  
  UnlockedWeapons();
  // Opens on the stored unlock count used as an index; for example, 2 shows the third weapon.
  WeaponShow(unlockedweapons);
 }

 public void WeaponShow(int Index)
 {
  // WeaponInfo is indexed with the same i, so it needs at least as many entries as
  // AllWeapon3DMesh.
  for (int i = 0; i < AllWeapon3DMesh.Length; i++)
  {
   if (i == Index)
   {
    AllWeapon3DMesh[i].SetActive(true);
    
    WeaponInfo[i].SetActive(true);
   }
   else
   {
    
    AllWeapon3DMesh[i].SetActive(false);
    
    WeaponInfo[i].SetActive(false);
   }

  }
  PlayDemoAniamtion(Index);
  UpdateWeaponInfo(Index);
  weaponIndex(Index);


 }

 public void weaponIndex(int index)
 {
  currentWeaponindex = index;
   
 } 
 
 void Update() 
 { 
  // Reapplying every frame is how the Next and Previous clicks show up on screen.
  WeaponShow(currentWeaponindex);

 }

 public void NextWeaponBtnClick()
 {

  // Stops at the last index, so further clicks at the end do nothing.
  if (currentWeaponindex < AllWeapons.Length - 1)
  {

   currentWeaponindex += 1;
  }
 }

 public void PreviousWeaponBtnClick()
 {
  if (currentWeaponindex > 0)
  {
   currentWeaponindex -= 1;
  }
 }

 public void PurchaseBtnClick()
 {
  // Equal balance counts as enough; for example, 300 coins and a price of 300 gives 0, and the
  // purchase goes through with no confirm panel.
  if (StoreController.Instance.totalScore-AllWeapons[currentWeaponindex].price >= 0)
  {
   PurchaseYes();
  }
  else if (StoreController.Instance.totalScore-AllWeapons[currentWeaponindex].price <0)
  {
   UnsufficienctAmountPanel.share.ShowUnsuffienPanel2();
   PlayerPrefs.SetInt("Coins", 1);
  }
 }

 public void PurchaseYes()
 {
  StoreController.Instance.ConsumeCoins(AllWeapons[currentWeaponindex].price);
  AllWeapons[currentWeaponindex].Locked = false;
  // The price is set to zero only in memory; the ownership flag below is what lasts.
  AllWeapons[currentWeaponindex].price = 0;
  // The key uses the weapon's own indexofweapon, while UnlockedWeapons reads keys by array
  // position, so the two must match.
  PlayerPrefs.SetInt("Weapon_"+AllWeapons[currentWeaponindex].indexofweapon,1);
  // Rises by one per purchase, capped at Length - 1; with 4 weapons it stops at 3.
  if (unlockedweapons < AllWeapons.Length - 1)
  {
   unlockedweapons += 1;
   PlayerPrefs.SetInt("UnlockedWeaponIndex",unlockedweapons);
   UnlockedWeapons();
  }
  ConfirmPurchasepanel.SetActive(false);
  UpdateWeaponInfo(currentWeaponindex);


 }

 public void showADS()
 {
  ADS.Instance.showADS("13");
 }

 public void PurchaseCancel()
 {
  ConfirmPurchasepanel.SetActive(false);
 }

 public void UpdateWeaponInfo(int Index)
 {
  // Written on every call, which means every frame through Update.
  PlayerPrefs.SetInt("WeponIndex",Index);
  
  if (AllWeapons[Index].Locked == false)
  {
   AllWeapons[Index].LockedTitle.SetActive(false);

   // Compares the viewed weapon's array position with the equipped index.
   if (System.Array.IndexOf(AllWeapons, AllWeapons[Index]) == CurrentSelected)
   {

    if (!AllWeapons[Index].Selected)
    {

     AllWeapons[Index].Selected = true;
    }

    BuyButton.SetActive(false);
    EquipedButton.SetActive(true);
    WeaponPrice.text = "Selected";
   }

   else
   {
    BuyButton.SetActive(false);
    EquipedButton.SetActive(true);
    // Owned but not equipped: the Equip button shows and the price text reads "$".
    WeaponPrice.text = "$";
   }
  }
  else if (AllWeapons[Index].Locked == true)
  {
   AllWeapons[Index].LockedTitle.SetActive(true);
   PlayerPrefs.SetInt("Weapon" + Index,0);
   BuyButton.SetActive(true);
   EquipedButton.SetActive(false);
   WeaponPrice.text = AllWeapons[Index].price.ToString();
  }
 }
 public void UnlockedWeapons()
 {

  for (int i = 0; i < AllWeapons.Length; i++)
  {
   // A stored value other than 0 or 1 leaves Locked as it is.
   if (PlayerPrefs.GetInt("Weapon_"+i) == 0)
   {
    AllWeapons[i].Locked = true;
   }
   else if (PlayerPrefs.GetInt("Weapon_"+i) == 1)
   {
    AllWeapons[i].Locked = false;
   }
  }

  for (int i = 0; i < AllWeapons.Length; i++)
  {
        
  }

 }

 public void EquipButtonClick()
 {

  if (AllWeapons[currentWeaponindex].Locked == false)
  {

   for (int i = 0; i < AllWeapons.Length; i++)
   {

    // The else branch runs for the current weapon and for every weapon that isn't selected, so the
    // equip steps can repeat with the same effect.
    if (System.Array.IndexOf(AllWeapons, AllWeapons[i]) != currentWeaponindex && AllWeapons[i].Selected == true)
    {
     AllWeapons[i].Selected = false;
    }
    else
    {
     AllWeapons[currentWeaponindex].Selected = true;
     CurrentSelected = System.Array.IndexOf(AllWeapons, AllWeapons[currentWeaponindex]);
     PlayerPrefs.SetInt("SlectedWeaponIndex",CurrentSelected);
     // Equipping closes this panel and moves on to the next one.
     Currentpanel.SetActive(false);
     NextPanel.SetActive(true);
    }
   }
  }
 }

 public void PlayDemoAniamtion(int index)
 {
  for (int i = 0; i < AllWeapon3DMesh.Length; i++)
  {
   if (System.Array.IndexOf(AllWeapon3DMesh, AllWeapon3DMesh[i]) == index)
   {
   }
  }
 }

 public void BackBtnClick()
 {
  Currentpanel.SetActive(false);
  PrevPanel.SetActive(true);
 }

 
}
