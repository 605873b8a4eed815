using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the scripts that handle the Button on their own GameObject: a click calls OnButtonPressed.
/// </summary>
public abstract class ButtonHandler : MonoBehaviour {
	protected virtual void Awake() {
		Button button = GetComponent<Button>();
		button.onClick.AddListener(() => OnButtonPressed(button));
	}

	public abstract void OnButtonPressed(Button button);
	public abstract void OnButtonEntered(Button button);
	public abstract void OnButtonExited(Button button);
}
