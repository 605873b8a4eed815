using UnityEngine;

/// <summary>
/// A joint of the bridge, in the bridge's plane: where it is now, and where it stood before it was moved.
/// </summary>
public class BridgeJoint {
	public Vector2 position;
	private readonly Vector2 originalPos;

	public BridgeJoint(Vector2 position) {
		this.position = originalPos = position;
	}

	public Vector2 GetOriginalPos() {
		return originalPos;
	}
}
