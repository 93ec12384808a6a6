/*
 * Awake puts the latest instance in share; it reports whether any network is reachable and shows
 * the no-network panel on request.
 */
using UnityEngine;

public class ConnectionavailabiltyModified : MonoBehaviour
{
	public static ConnectionavailabiltyModified share;

	public GameObject NoNetworkPanel;

	void Awake()
	{
		share = this;
	}

	public bool InternetConectionAvailable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void ShowNonetworkPanel()
	{
		NoNetworkPanel.SetActive(true);
	}
}
