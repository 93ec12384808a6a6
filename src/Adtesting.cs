/*
 * Unity component whose public methods each ask MyAdManager's shared instance to show the ad
 * sequence at a fixed index from 0 to 4.
 */
using UnityEngine;

public class Adtesting : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void showAdmobInit()
	{
		MyAdManager.Instance.ShowSequence (0);
	}

	public void showunityInit()
	{
		MyAdManager.Instance.ShowSequence (1);
	}

	/// <summary>
	/// The indexes do not follow the order of these methods.
	/// </summary>
	public void showunityReward()
	{
		MyAdManager.Instance.ShowSequence (3);
	}
	public void showchartboostInit()
	{
		MyAdManager.Instance.ShowSequence (2);
    }
	public void showchartboostreward()
	{
		MyAdManager.Instance.ShowSequence (4);
    }
}
