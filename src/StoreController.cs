using UnityEngine;

/// <summary>
/// Lazy singleton reached through Instance. score counts the coins earned since the game started;
/// the coin balance, health kits and grenades are kept in PlayerPrefs.
/// </summary>
public class StoreController
{

	private static StoreController self;

	public int score;

	private StoreController()
	{
	}

	public static StoreController Instance
	{
		get
		{
			if (self == null)
			{
				self = new StoreController();
			}
			return self;
		}
	}

	public int totalScore
	{
		get { return PlayerPrefs.GetInt("TotalScore"); }
		set { PlayerPrefs.SetInt("TotalScore", value); }
	}

	public int TotalHealthPackets
	{
		get { return PlayerPrefs.GetInt("TotalHealthPackets"); }
		set { PlayerPrefs.SetInt("TotalHealthPackets", value); }
	}

	// EnemyCounter reads this same key back every frame.
	public int TotalGernades
	{
		get { return PlayerPrefs.GetInt("TotalGernades"); }
		set { PlayerPrefs.SetInt("TotalGernades", value); }
	}

	public void PurchasCoins(int amount)
	{
		score += amount;
		totalScore += amount;
	}

	public void ConsumeCoins(int amount)
	{
		totalScore -= amount;
	}

	public void PurchaseGernades(int amount)
	{
		TotalGernades += amount;
	}

	public void PurchaseHealthBoxes(int amount)
	{
		TotalHealthPackets += amount;
	}

	public void ConsumeHealthBoxes(int amount)
	{
		TotalHealthPackets -= amount;
	}

	/// <summary>
	/// The "2" forms are the rewarded-video grants; each does what its plain form does.
	/// </summary>
	public void PurchasCoins2(int amount)
	{
		PurchasCoins(amount);
	}

	public void PurchaseGernades2(int amount)
	{
		PurchaseGernades(amount);
	}

	public void PurchaseHealthBoxes2(int amount)
	{
		PurchaseHealthBoxes(amount);
	}
}
