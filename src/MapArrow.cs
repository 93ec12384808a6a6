using UnityEngine;

[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
  /// <summary>
  /// Get rect transform of this gameobject
  /// </summary>
  public RectTransform ArrowRect {
    // The RectTransform is looked up once and cached. If there is none, every access logs an error
    // and returns null.
    get {
      if (!_arrowRect) {
        _arrowRect = GetComponent<RectTransform>();
        if (!_arrowRect) {
          Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
        }
      }
      return _arrowRect;
    }
  }
  private RectTransform _arrowRect;

  /// <summary>
  /// Rotate arrow to align with quaternion given
  /// </summary>
  /// <param name="quat">Quaternion rotation</param>
  public void rotate(Quaternion quat) {
    // This sets world rotation, so any rotation of parent objects is overridden.
    ArrowRect.rotation = quat;
  }
}
