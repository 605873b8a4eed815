using UnityEngine;

namespace ClockStone {
	public static class GameObjectExtensions {
		/// <summary>
		/// Puts a copy of the object at a world position under parent (null: the scene root).
		/// </summary>
		public static GameObject Instantiate(this GameObject original, Transform parent, Vector3 position) {
			return Object.Instantiate(original, position, Quaternion.identity, parent);
		}
	}
}
