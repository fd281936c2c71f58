using UnityEngine;

/// <summary>
/// Moves its object by an offset rather than to a place: at factor 0 the object stands from away
/// from its resting position, at factor 1 it stands to away. The object keeps any position it is
/// given elsewhere (adjustToMatchBackground, the layout), and the tween moves it from there.
/// </summary>
public class TweenByPosition : UITweener {
	public Vector3 from;
	public Vector3 to;
	private Vector3 appliedOffset = Vector3.zero;

	protected override void OnUpdate(float factor, bool isFinished) {
		Vector3 offset = Vector3.Lerp(from, to, factor);
		// Only the change since the last sample is added, so moves made by other scripts are kept.
		transform.localPosition += offset - appliedOffset;
		appliedOffset = offset;
	}
}
