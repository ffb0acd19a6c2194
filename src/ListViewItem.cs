using UnityEngine;

/// <summary>
/// One row of a UIListView: the row object and the index of the data it shows.
/// </summary>
public class ListViewItem
{
	public GameObject m_GameObject;
	public int m_Index;
}
