// Stand-in of NGUI's controls (buttons, toggle, progress bar, slider, scroll bar, input, grid):
// they keep their values and draw nothing; the host clicks and types into them.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
	public GameObject tweenTarget;
	public Color defaultColor = Color.white;
}

public class UIButton : UIButtonColor
{
	string mNormalSprite;

	// The sprite shown while the button is idle: setting it shows it on the button's own UISprite.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.spriteName = value;
			}
		}
	}
}

public class UIToggle : UIWidgetContainer
{
	public bool value;

	public void Set(bool state, bool notify)
	{
		value = state;
	}
}

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}

	public void Set(float val, bool notify)
	{
		value = val;
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

// The text typed is the value; the label that shows it, when one is bound, follows it.
public class UIInput : MonoBehaviour
{
	public UILabel label;
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (label != null)
			{
				label.text = mValue;
			}
		}
	}

	public void Set(string val, bool notify)
	{
		value = val;
	}
}

// Lays its children out on the next Update after repositionNow is set: child i goes to column
// i % maxPerLine, row i / maxPerLine (one row when maxPerLine is 0), rows going down.
public class UIGrid : UIWidgetContainer
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	public bool repositionNow;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		Transform t = transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			int col = maxPerLine > 0 ? i % maxPerLine : i;
			int row = maxPerLine > 0 ? i / maxPerLine : 0;
			child.localPosition = new Vector3(col * cellWidth, -row * cellHeight, child.localPosition.z);
		}
	}
}
