using UnityEngine;
using UnityEngine.UI;

public class playercontroller : MonoBehaviour
{
	public float hitpoints = 100f;
	public Image HealthBar;

	private bool dead;

	/// <summary>
	/// Received by message, as flamedamage sends it. The level fails once, when hitpoints reach 0.
	/// </summary>
	void Damage(float damage)
	{
		if (dead)
		{
			return;
		}
		hitpoints -= damage;
		if (hitpoints <= 0)
		{
			hitpoints = 0;
			dead = true;
			GamePlayUIController.share.LevelFailMethod();
		}
		HealthBar.fillAmount = hitpoints / 100f;
	}
}
