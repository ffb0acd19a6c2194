using System;
using System.Linq;
using GameServer;
using Xunit;

// Fighting in the world: the attack button, the potion hotkeys.
public class FightJobsTests : GameTest
{
	const string TargetHp = Hud + "/UIActorInfo/Obj_Hp/LBHP";

	[Fact]
	public void AttackingTheMonsterUntilItDiesGivesExperienceAndANewMonster()
	{
		EnterWorld("fighter", "Hong");
		AttackUntil(() => Shown(TargetHp) && Text(TargetHp) == "110/120");
		AttackUntil(() => Text(Hud + "/UIExp/ExpLabel") == "30.00%");
		Assert.Equal(Ids.MonsterExp, server.GetAccount("fighter").Current.Experience);
		Until(() => InGameManager.Instance.Enemys.Any(e => e.mValidState && e.UniqueNumber == Ids.MonsterUnique + 1));
		Assert.DoesNotContain(InGameManager.Instance.Enemys, e => e.mValidState && e.UniqueNumber == Ids.MonsterUnique);
		Assert.Contains(10, Received("fighter"));
	}

	[Fact]
	public void TheLifePotionHotkeyRestoresLifeAndCountsDown()
	{
		CreateCharacter("drinker", "Hong");
		server.GetAccount("drinker").Current.Life = 30;
		Do("call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickPLAYGAME");
		Until(() => Shown(Hud), 15f);
		Assert.Equal("30/100", Text(Hud + "/UICharacterInfo/HPLabel"));
		Do("call " + Hud + "/UIUseItem/ItemHotkeyBtns UIItemHotBtn.OnClickUseHotKeyItem");
		Until(() => Text(Hud + "/UICharacterInfo/HPLabel") == "100/100");
		Until(() => Text(Hud + "/UIUseItem/ItemHotkeyBtns/ItemCntLabel") == "9");
		Assert.Equal(100, server.GetAccount("drinker").Current.Life);
		Assert.Contains(16, Received("drinker"));
	}

	// Presses the HUD attack button each frame until the condition holds.
	void AttackUntil(Func<bool> condition)
	{
		Until(() =>
		{
			Do("call " + Hud + " UIInGame.OnClickNormalATTACK");
			return condition();
		}, 20f);
	}
}
