/// <summary>
/// A link of the bridge between two joints.
/// </summary>
public class BridgeLink {
	public bool isInvalid;
	public readonly BridgeJoint jointA;
	public readonly BridgeJoint jointB;

	public BridgeLink(BridgeJoint jointA, BridgeJoint jointB) {
		this.jointA = jointA;
		this.jointB = jointB;
	}

	public float length {
		get { return (jointA.position - jointB.position).magnitude; }
	}
}
