using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List driven by its owner's callbacks: OnGetItemCount gives the row count and OnUpdateItem fills
/// one row. Rows are copies of m_ItemTemplate, children of this object, stacked m_ItemSize apart
/// from the focused row.
/// </summary>
public class UIListView : MonoBehaviour
{
	public GlobalEnumList.E_UI_DETAIL_TYPE E_UI_DetilType;
	public GameObject m_ItemTemplate;
	public float m_ItemSize = 100f;

	public Func<int> OnGetItemCount;
	public Action<int, GameObject> OnUpdateItem;

	public List<ListViewItem> m_listItem = new List<ListViewItem>();

	private int m_FocusIndex;

	public void Init()
	{
		Init(0);
	}

	/// <summary>
	/// The callbacks must be set first; the rows are built at once, starting from focusIndex.
	/// </summary>
	public void Init(int focusIndex)
	{
		// A template placed inside the list is only a pattern and stays hidden.
		if (null != m_ItemTemplate && m_ItemTemplate.transform.parent == transform)
		{
			m_ItemTemplate.SetActive(false);
		}

		m_FocusIndex = focusIndex;
		Refresh();
	}

	/// <summary>
	/// Makes the row count match OnGetItemCount and fills every row again.
	/// </summary>
	public void Refresh()
	{
		int count = (null != OnGetItemCount) ? OnGetItemCount() : 0;

		while (m_listItem.Count > count)
		{
			removeItem(m_listItem.Count - 1);
		}

		while (m_listItem.Count < count && null != m_ItemTemplate)
		{
			addItem(m_listItem.Count);
		}

		for (int i = 0; i < m_listItem.Count; i++)
		{
			setItemPosition(m_listItem[i]);

			if (null != OnUpdateItem)
			{
				OnUpdateItem(m_listItem[i].m_Index, m_listItem[i].m_GameObject);
			}
		}
	}

	public void Clear()
	{
		while (m_listItem.Count > 0)
		{
			removeItem(m_listItem.Count - 1);
		}

		m_FocusIndex = 0;
	}

	/// <summary>
	/// Back to the first row.
	/// </summary>
	public void Reset()
	{
		m_FocusIndex = 0;
		Refresh();
	}

	/// <summary>
	/// Scrolls so the row at index comes first; the next Refresh fills the rows.
	/// </summary>
	public void SetFocus(int index)
	{
		m_FocusIndex = index;

		for (int i = 0; i < m_listItem.Count; i++)
		{
			setItemPosition(m_listItem[i]);
		}
	}

	private void addItem(int index)
	{
		GameObject go = Instantiate(m_ItemTemplate) as GameObject;
		go.name = index.ToString();
		go.transform.parent = transform;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.SetActive(true);

		ListViewItem item = new ListViewItem();
		item.m_GameObject = go;
		item.m_Index = index;
		m_listItem.Add(item);
	}

	private void removeItem(int listIndex)
	{
		Destroy(m_listItem[listIndex].m_GameObject);
		m_listItem.RemoveAt(listIndex);
	}

	private void setItemPosition(ListViewItem item)
	{
		item.m_GameObject.transform.localPosition = new Vector3(0f, -(item.m_Index - m_FocusIndex) * m_ItemSize, 0f);
	}
}
