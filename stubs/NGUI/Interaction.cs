// Stand-in for the NGUI interface package (buttons, input, scroll views, event delegates and
// NGUITools), written from the game's callers; this is not the real NGUI library. There is no touch
// input: a tap arrives as the OnClick message that the host sends, and a drag as the host's call to
// UIWrapContent.Drag or its start and release of a drag-and-drop item.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	public bool oneShot;
	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Execute()
	{
		if (mCallback != null) { mCallback(); return; }
		if (target == null || string.IsNullOrEmpty(methodName)) return;
		System.Reflection.MethodInfo m = Engine.FindMethod(target.GetType(), methodName);
		if (m == null) Debug.LogError("Could not find method '" + methodName + "' on " + target.GetType());
		else m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { null });
	}

	public override bool Equals(object obj)
	{
		EventDelegate d = obj as EventDelegate;
		if (d == null) return false;
		if (mCallback != null || d.mCallback != null) return mCallback == d.mCallback;
		return target == d.target && methodName == d.methodName;
	}
	public override int GetHashCode() { return mCallback != null ? mCallback.GetHashCode() : (methodName ?? "").GetHashCode(); }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate d = list[i];
			if (d != null)
			{
				d.Execute();
				if (i >= list.Count) break;
				if (list[i] != d) continue;
				if (d.oneShot) { list.RemoveAt(i); continue; }
			}
			++i;
		}
	}

	public static void Add(List<EventDelegate> list, Callback callback) { Add(list, new EventDelegate(callback), false); }
	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }
	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null || list.Contains(ev)) return;
		EventDelegate copy = ev.mCallback != null ? new EventDelegate(ev.mCallback) : new EventDelegate(ev.target, ev.methodName);
		copy.oneShot = oneShot;
		list.Add(copy);
	}
	public static void Set(List<EventDelegate> list, Callback callback) { Set(list, new EventDelegate(callback)); }
	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			go.transform.SetParent(parent.transform, false);
			go.layer = parent.layer;
		}
		return go;
	}

	internal static T Find<T>(Component c) where T : class { return c.GetComponents<T>().FirstOrDefault(); }
	internal static T FindInParents<T>(Transform t) where T : class
	{
		for (; t != null; t = t.parent) { T c = Find<T>(t); if (c != null) return c; }
		return null;
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite;
	public string pressedSprite;
	bool mEnabled = true;
	string mNormal, mDisabled;

	public bool isEnabled
	{
		get { return enabled && mEnabled; }
		set { mNormal = normalSprite; mEnabled = value; ShowState(); }
	}
	public string normalSprite
	{
		get { if (mNormal == null) { UISprite s = NGUITools.Find<UISprite>(this); mNormal = s == null ? "" : s.spriteName; } return mNormal; }
		set { mNormal = value; ShowState(); }
	}
	public string disabledSprite { get { return mDisabled; } set { mDisabled = value; ShowState(); } }
	public Color defaultColor
	{
		set { UIWidget w = NGUITools.Find<UIWidget>(this); if (w != null && mEnabled) w.color = value; }
	}

	void ShowState()
	{
		UISprite s = NGUITools.Find<UISprite>(this);
		string name = mEnabled || string.IsNullOrEmpty(mDisabled) ? mNormal : mDisabled;
		if (s != null && !string.IsNullOrEmpty(name)) s.spriteName = name;
	}

	public void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

public class UIInput : MonoBehaviour
{
	string mValue = "";
	public string value { get { return mValue; } set { mValue = value ?? ""; } }
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();
	public bool restrictWithinPanel = true;
	public OnDragNotification onDragFinished;
}

public class UIDragScrollView : MonoBehaviour
{
	UIScrollView mScroll;
	public UIScrollView scrollView
	{
		get { if (mScroll == null) mScroll = NGUITools.FindInParents<UIScrollView>(transform); return mScroll; }
	}
}

/// An item that a touch drags and drops. With no touch input, the host starts the drag and ends it
/// over the object under the touch; the release hands the item that surface.
public class UIDragDropItem : MonoBehaviour
{
	bool mDragging;

	public void StartDragging() { mDragging = true; }

	public void StopDragging(GameObject surface)
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(surface);
	}

	protected virtual void OnDragDropRelease(GameObject surface) { }
}

public class UIDragObject : MonoBehaviour
{
	public bool restrictWithinPanel;
}

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;

	// A vertical list: the child at sibling index i shows item -i until the list is dragged.
	void Start()
	{
		if (onInitializeItem == null) return;
		for (int i = 0; i < transform.childCount; i++) onInitializeItem(transform.GetChild(i).gameObject, i, -i);
	}

	/// The host's drag by a number of rows, positive towards the list's end (real indexes 0, -1, -2, ...).
	/// Each row moves the scroll view by the rows' spacing and sends the active row that left one end
	/// to the other end, to be filled with the real index it now shows; the real index of the top row
	/// is minus the view's offset in rows (the game puts the view back at 0 when it fills the rows). A
	/// view held within its panel springs back, so it does not move; where minIndex and maxIndex differ
	/// the list stops at them.
	public void Drag(int rows)
	{
		UIScrollView view = NGUITools.FindInParents<UIScrollView>(transform);
		List<int> order = Enumerable.Range(0, transform.childCount).Where(i => transform.GetChild(i).gameObject.activeSelf)
			.OrderByDescending(i => transform.GetChild(i).localPosition.y).ToList();
		if (view == null || view.restrictWithinPanel || order.Count < 2) return;
		float size = transform.GetChild(order[0]).localPosition.y - transform.GetChild(order[1]).localPosition.y;
		for (int step = System.Math.Sign(rows); rows != 0; rows -= step)
		{
			int top = -Mathf.RoundToInt(view.transform.localPosition.y / size) - step;
			int real = step > 0 ? top - order.Count + 1 : top;
			if (minIndex != maxIndex && (real < minIndex || real > maxIndex)) return;
			int moved = step > 0 ? order[0] : order[order.Count - 1];
			Transform row = transform.GetChild(moved), end = transform.GetChild(step > 0 ? order[order.Count - 1] : order[0]);
			row.localPosition = new Vector3(row.localPosition.x, end.localPosition.y - step * size, row.localPosition.z);
			view.transform.localPosition += new Vector3(0, step * size, 0);
			order.Remove(moved);
			order.Insert(step > 0 ? order.Count : 0, moved);
			if (onInitializeItem != null) onInitializeItem(row.gameObject, moved, real);
		}
	}
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();
	public Vector3 target;
	public OnFinished onFinished;

	void Update()
	{
		float t = 1f - (float)System.Math.Exp(-8f * RealTime.deltaTime);
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, t);
		if ((target - transform.localPosition).sqrMagnitude < 1f)
		{
			transform.localPosition = target;
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;
	GameObject mCentered;
	public GameObject centeredObject { get { return mCentered; } }

	public void CenterOn(Transform target)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(transform);
		Transform panel = sv == null ? transform : sv.transform;
		mCentered = target == null ? null : target.gameObject;
		if (target != null)
		{
			Vector3 offset = panel.InverseTransformPoint(target.position);
			SpringPanel sp = NGUITools.Find<SpringPanel>(panel) ?? panel.gameObject.AddComponent<SpringPanel>();
			sp.target = new Vector3(panel.localPosition.x - offset.x, panel.localPosition.y - offset.y, panel.localPosition.z);
			sp.onFinished = onFinished;
			sp.enabled = true;
		}
		if (onCenter != null) onCenter(mCentered);
	}
}

public class UIPlayTween : MonoBehaviour
{
	public int tweenGroup;

	public void Play(bool forward)
	{
		foreach (UITweener tw in GetComponentsInChildren<UITweener>(true))
			if (tw.tweenGroup == tweenGroup) tw.Play(forward);
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch { public Vector2 pos; }
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static Camera currentCamera
	{
		get { UICamera c = Object.FindObjectOfType<UICamera>(); return c == null ? null : NGUITools.Find<Camera>(c); }
	}
	void Awake() { if (NGUITools.Find<Camera>(this) == null) gameObject.AddComponent<Camera>(); }
}
