// Stand-in of NGUI's tweens. Nothing animates: PlayForward enables the tween; ResetToBeginning puts
// the target at the start value; on its next Update an enabled tween puts the target at the end
// value, disables itself and runs its onFinished delegates. So callers may enable and reset in
// either order, and the end state and onFinished come one frame later, as after a short tween.
// A tween left enabled in a prefab plays on its first Update, as in Unity.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	protected abstract void Sample(bool atEnd);

	void Update()
	{
		Sample(true);
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	public void PlayForward()
	{
		enabled = true;
	}

	public void ResetToBeginning()
	{
		Sample(false);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(bool atEnd)
	{
		transform.localPosition = atEnd ? to : from;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(bool atEnd)
	{
		transform.localScale = atEnd ? to : from;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(bool atEnd)
	{
		transform.localRotation = Quaternion.Euler(atEnd ? to : from);
	}
}

// Fades the UIWidget or UIPanel on its object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(bool atEnd)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null)
		{
			rect.alpha = atEnd ? to : from;
		}
	}
}

// Tints the UIWidget on its object.
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample(bool atEnd)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.color = atEnd ? to : from;
		}
	}
}
