/*
 * Gives the minimap's usable radius as the smaller half-extent of this Image's RectTransform,
 * fetched lazily.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour {

	private RectTransform _innerMapRect;
	public RectTransform InnerMapRect
	{
		get
		{
            if (!_innerMapRect)
			{
                _innerMapRect = GetComponent<RectTransform>();
			}
			return _innerMapRect;
		}
	}

	public float getMapRadius(){
		
		Vector3[] corners = new Vector3[4];

		InnerMapRect.GetLocalCorners(corners);

		// Corner 0 is bottom-left relative to the pivot, so a centred 200 by 100 rect gives radius
		// 50.
		float radius = Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y) ? Mathf.Abs(corners[0].x) : Mathf.Abs(corners[0].y);

		return radius;

	}
}
