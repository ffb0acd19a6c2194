using UnityEngine.StandIn;
using Xunit;

// The tables S03_DATA_OBJECT loads at the start, read through its own loaders and getters.
public class DataTablesTests
{
	[Fact]
	public void EveryTableLoadsAndAnswersItsGetters()
	{
		Engine.Reset();
		S03_DATA_OBJECT data = S03_DATA_OBJECT.Instance;

		Assert.Equal(2, data.GET_PORTAL_FOR_ZONE(1)[0].mToZoneIndex);
		Assert.Equal(3382, data.mBADLANGUAGE.Length);
		Assert.True(data.CheckBadLANGUAGE("x" + data.mBADLANGUAGE[0].mBadWords));
		Assert.False(data.CheckBadLANGUAGE("Hero01"));
		Assert.NotEqual("", data.GET_MESSAGE(5));
		Assert.Equal("Test Server 1", data.GET_SERVER_NAME(1));
		Assert.Equal(180, data.GET_LIFE_WITH_LEVEL_DATA(5));
		Assert.Equal(100, data.GET_BUY_COST_WITH_ITEM_DATA(1));
		Assert.Equal(10, data.GET_MANA_1_WITH_SKILL_DATA(8));
		Assert.Equal("Guide Han", data.GET_NAME_WITH_NPC_DATA(1));
		Assert.Equal("Field Wolf", data.GetMonsterName(1));
		Assert.Equal(251, data.GET_INDEX_WITH_QUEST_DATA(2, 1));
		Engine.Reset();
	}
}
