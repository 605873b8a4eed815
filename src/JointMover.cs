using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Moves a selected bridge joint and tells whether the links attached to it stay within the maximum link length.
/// </summary>
public class JointMover : MonoBehaviour {
	[SerializeField, Tooltip("The longest that a link attached to a moved joint may become.")]
	private float maxLinkLength = 1f;

	private JointMovement movement;

	public event Action<JointMovement> JointSelected;
	public event Action<JointMovement> JointMoved;

	public bool isValidMovement { get; private set; } = true;

	public void SelectJoint(BridgeJoint joint, List<BridgeLink> links) {
		movement = new JointMovement { selectedJoint = joint, links = links };
		JointSelected?.Invoke(movement);
	}

	public void MoveSelectedJoint(Vector2 position) {
		movement.selectedJoint.position = position;
		isValidMovement = movement.links.All(link => link.length <= maxLinkLength);
		JointMoved?.Invoke(movement);
	}
}
