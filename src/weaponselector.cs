using System.Collections;
using UnityEngine;

/// <summary>
/// The player's weapons: one object per weapon index, as WeaponStore numbers them, and the ammo of
/// each. Only the equipped weapon is shown.
/// </summary>
public class weaponselector : MonoBehaviour
{
	public GameObject[] Weapons;
	public int[] ammo;
	public int currentWeapon;
	public int grenade;
	public GameObject AIM;
	public float fireRate = 0.1f;
	public float damage = 25f;
	public float range = 100f;
	public float switchDelay = 0.5f;

	private bool[] unlocked;
	private float nextFire;
	private int savedGrenade;

	void Start()
	{
		currentWeapon = PlayerPrefs.GetInt("SlectedWeaponIndex");
		grenade = PlayerPrefs.GetInt("TotalGernades");
		savedGrenade = grenade;
		WeapomPick();
		for (int i = 0; i < Weapons.Length; i++)
		{
			Weapons[i].SetActive(i == currentWeapon);
		}
	}

	public void showAIM(bool show)
	{
		AIM.SetActive(show);
	}

	/// <summary>
	/// Adds clips of rounds to the weapon in hand.
	/// </summary>
	public void PickAmmo(int clips, int rounds)
	{
		ammo[currentWeapon] += clips * rounds;
	}

	/// <summary>
	/// Reads again which weapons are unlocked: "Weapon_&lt;i&gt;" is 1.
	/// </summary>
	public void WeapomPick()
	{
		unlocked = new bool[Weapons.Length];
		for (int i = 0; i < Weapons.Length; i++)
		{
			unlocked[i] = PlayerPrefs.GetInt("Weapon_" + i) == 1;
		}
	}

	/// <summary>
	/// The switch waits switchDelay, so a hidecurrentWeapon started right after still hides the old
	/// weapon.
	/// </summary>
	public IEnumerator selectWeapon(int index)
	{
		if (!unlocked[index])
		{
			yield break;
		}
		yield return new WaitForSeconds(switchDelay);
		Weapons[index].SetActive(true);
		currentWeapon = index;
	}

	public IEnumerator hidecurrentWeapon(int index)
	{
		Weapons[index].SetActive(false);
		yield break;
	}

	void Update()
	{
		if (FPSWeaponInputController._instance.isFirePressed && ammo[currentWeapon] > 0 && Time.time >= nextFire)
		{
			nextFire = Time.time + fireRate;
			ammo[currentWeapon]--;
			RaycastHit hit;
			if (Physics.Raycast(transform.position, transform.forward, out hit, range))
			{
				hit.collider.SendMessageUpwards("Damage", damage, SendMessageOptions.DontRequireReceiver);
			}
		}
		// Saved so that the grenade count on the HUD, which EnemyCounter reads back, follows.
		if (grenade != savedGrenade)
		{
			savedGrenade = grenade;
			PlayerPrefs.SetInt("TotalGernades", grenade);
		}
	}
}
