/*
 * A serialized store entry for one weapon: its price, lock and selection flags.
 */
using UnityEngine;

[System.Serializable]
public class Weapon
{
	public int price;
	public bool Locked;
	public GameObject LockedTitle;
	public bool Selected;
	public int indexofweapon;
}
