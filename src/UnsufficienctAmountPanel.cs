using UnityEngine;

public class UnsufficienctAmountPanel : MonoBehaviour
{
	public static UnsufficienctAmountPanel share;

	public GameObject HealthPanel;
	public GameObject UnsufficientCoinsPanel;

	void Awake()
	{
		share = this;
	}

	/// <summary>
	/// Opens the offer of health kits.
	/// </summary>
	public void showHealthUI()
	{
		HealthPanel.SetActive(true);
	}

	/// <summary>
	/// Opens the panel that says the coins are not enough.
	/// </summary>
	public void ShowUnsuffienPanel2()
	{
		UnsufficientCoinsPanel.SetActive(true);
	}
}
