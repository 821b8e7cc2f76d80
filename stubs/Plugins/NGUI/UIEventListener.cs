// Stand-in for NGUI: UIEventListener, turns the NGUI events an object receives into delegate calls.
using UnityEngine;

/// <summary>
/// The stub relays only these nine events; NGUI's own UIEventListener also has handlers such as
/// onSubmit, onScroll, onKey and onTooltip, which this one lacks.
/// </summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);

	// Delegates are not copied by Instantiate, as in Unity.
	[System.NonSerialized] public VoidDelegate onClick;
	[System.NonSerialized] public VoidDelegate onDoubleClick;
	[System.NonSerialized] public BoolDelegate onHover;
	[System.NonSerialized] public BoolDelegate onPress;
	[System.NonSerialized] public BoolDelegate onSelect;
	[System.NonSerialized] public VoidDelegate onDragStart;
	[System.NonSerialized] public VectorDelegate onDrag;
	[System.NonSerialized] public VoidDelegate onDragEnd;
	[System.NonSerialized] public ObjectDelegate onDrop;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
	void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
	void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
