/*
 * Each frame, projects this object's offset from the player onto a circular map by scaling world X
 * and Z. If the point lies within the map radius, it shows the icon there. Otherwise it shows an
 * arrow pinned to the rim, turned toward the object. Clearing isActive hides both.
 */
using UnityEngine;

/// <summary>
/// Shows its objective on the inner map, or an arrow at the map's rim when it lies beyond it.
/// </summary>
public class MapMarker : MonoBehaviour
{
	public bool isActive = true;
	public RectTransform MarkerIcon;
	public MapArrow MarkerArrow;
	public InnerMap InnerMap;
	public float scale = 1f;

	private GameObject _Player;

	void Start()
	{
		_Player = GameObject.FindGameObjectWithTag("Player");
	}

	void Update()
	{
		if (!isActive)
		{
			MarkerIcon.gameObject.SetActive(false);
			MarkerArrow.gameObject.SetActive(false);
			return;
		}
		Vector3 offset = transform.position - _Player.transform.position;
		// World Z becomes map Y. For example, offset (10, 0, 20) at scale 0.5 gives (5, 10).
		Vector3 mapPosition = new Vector3(offset.x * scale, offset.z * scale, 0);
		float radius = InnerMap.getMapRadius();
		bool inside = mapPosition.magnitude <= radius;
		MarkerIcon.gameObject.SetActive(inside);
		MarkerArrow.gameObject.SetActive(!inside);
		if (inside)
		{
			MarkerIcon.localPosition = mapPosition;
		}
		else
		{
			MarkerArrow.ArrowRect.localPosition = mapPosition.normalized * radius;
			// Subtracting 90 degrees gives zero rotation for a target straight up (+y) on the map.
			MarkerArrow.rotate(Quaternion.Euler(0, 0, Mathf.Atan2(mapPosition.y, mapPosition.x) * Mathf.Rad2Deg - 90));
		}
	}
}
