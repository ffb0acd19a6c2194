using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The list behind every *ScrollView: rows made from the template, as many as its owner counts,
// filled by the owner, and dropped again when the count falls.
public class UIListViewTests
{
	[Fact]
	public void RowsFollowTheOwnersCountAndAreFilledByIt()
	{
		Engine.Reset();
		UIListView list = new GameObject("List").AddComponent<UIListView>();
		list.m_ItemTemplate = new GameObject("Row", typeof(UILabel));
		list.m_ItemTemplate.transform.parent = list.transform;
		int count = 3;
		list.OnGetItemCount = () => count;
		list.OnUpdateItem = (index, row) => row.GetComponent<UILabel>().text = "item " + index;

		list.Init();
		Assert.False(list.m_ItemTemplate.activeSelf);
		Assert.Equal(3, list.m_listItem.Count);
		Assert.Equal("item 2", list.m_listItem[2].m_GameObject.GetComponent<UILabel>().text);
		Assert.Equal(-2 * list.m_ItemSize, list.m_listItem[2].m_GameObject.transform.localPosition.y);

		count = 1;
		GameObject dropped = list.m_listItem[1].m_GameObject;
		list.Refresh();
		Engine.Frame();
		Assert.Single(list.m_listItem);
		Assert.True(dropped == null);

		list.Clear();
		Assert.Empty(list.m_listItem);
		Engine.Reset();
	}
}
