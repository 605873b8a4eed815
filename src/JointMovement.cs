using System.Collections.Generic;

/// <summary>
/// The joint that a JointMover moves, with the links attached to it.
/// </summary>
public class JointMovement {
	public BridgeJoint selectedJoint;
	public List<BridgeLink> links;
}
