using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class JointMovementVisualizerTests : System.IDisposable
{
	readonly GameObject moverObject = new GameObject("JointMover");
	readonly BridgeJoint middle = new BridgeJoint(new Vector2(1, 0));
	readonly List<BridgeLink> links;
	readonly JointMover mover;

	public JointMovementVisualizerTests()
	{
		links = new List<BridgeLink> { new BridgeLink(new BridgeJoint(new Vector2(0, 0)), middle), new BridgeLink(middle, new BridgeJoint(new Vector2(2, 0))) };
		mover = moverObject.AddComponent<JointMover>();
		Engine.SetSerializedField(mover, "maxLinkLength", 1.5f);
	}

	public void Dispose()
	{
		foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
			Object.Destroy(gameObject);
	}

	static GameObject[] Copies()
	{
		return Object.FindObjectsOfType<GameObject>().Where(found => found.name == "SelectionEffect(Clone)").ToArray();
	}

	[Fact]
	public void SelectingShowsTheEffectAndMovingMarksLinksBeyondTheMaximumInvalid()
	{
		Engine.SetSerializedField(moverObject.AddComponent<JointMovementVisualizer>(), "selectionEffect", new GameObject("SelectionEffect"));

		mover.SelectJoint(middle, links);
		Assert.Equal(new Vector3(1, 0, 0), Assert.Single(Copies()).transform.position);

		mover.MoveSelectedJoint(new Vector2(1, 1));
		Assert.All(links, link => Assert.False(link.isInvalid));
		mover.MoveSelectedJoint(new Vector2(1, 2));
		Assert.All(links, link => Assert.True(link.isInvalid));
		mover.MoveSelectedJoint(new Vector2(1, 0));
		Assert.All(links, link => Assert.False(link.isInvalid));
	}

	[Fact]
	public void SelectingWithoutAnEffectShowsNothing()
	{
		moverObject.AddComponent<JointMovementVisualizer>();

		mover.SelectJoint(middle, links);
		Assert.Empty(Copies());
	}
}
