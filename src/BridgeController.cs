using UnityEngine;

public static class BridgeController {
	/// <summary>
	/// The bridge's plane coordinates as a world position.
	/// </summary>
	public static Vector3 CoordWorld(Vector2 coord) {
		return new Vector3(coord.x, coord.y, 0f);
	}
}
