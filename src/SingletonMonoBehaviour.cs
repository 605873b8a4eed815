using UnityEngine;

/// <summary>
/// A MonoBehaviour of which the instance that woke last is reachable through Instance, until it is destroyed.
/// </summary>
public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
{
	public static T Instance { get; private set; }

	public static bool DoesInstanceExist()
	{
		return Instance != null;
	}

	protected virtual void Awake()
	{
		Instance = (T)this;
	}

	protected virtual void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}
}
