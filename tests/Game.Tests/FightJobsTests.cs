/*
 * Plays fights in the world against the test server: AttackUntil presses the HUD attack button,
 * and each test reads the HUD labels and the server's character record for the same number. Some
 * tests change a character's life or experience on the server after CreateCharacter and before
 * OnClickPLAYGAME, so the game enters the world with that state; the others use EnterWorld with
 * the defaults. The expected values follow from a level-1 attack of 10, a monster of 120 life
 * worth 30 experience, and level thresholds of 100 and 200.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// Fighting in the world: the attack button, the monster fighting back, death and revival, skills,
// levels, the potion hotkeys.
public class FightJobsTests : GameTest
{
	/// <summary>
	/// The picked target's life label, as "current/max".
	/// </summary>
	const string TargetHp = Hud + "/UIActorInfo/Obj_Hp/LBHP";
	const string Hp = Hud + "/UICharacterInfo/HPLabel";
	const string Popup = "UIController/PopupRoot/UIDeadPopup(Clone)";
	const string SkillPage = "UIController/UICharacter_new(Clone)/UISkill";

	[Fact]
	public void AttackingTheMonsterUntilItDiesGivesExperienceAndANewMonster()
	{
		EnterWorld("fighter", "Hong");
		// One level-1 hit of 10 takes the monster from 120 to 110.
		AttackUntil(() => Shown(TargetHp) && Text(TargetHp) == "110/120");
		// The kill's 30 experience is 30.00% of level 1's 100.
		AttackUntil(() => Text(Hud + "/UIExp/ExpLabel") == "30.00%");
		Assert.Equal(Ids.MonsterExp, server.GetAccount("fighter").Current.Experience);
		// A new monster comes with the next unique number, and the killed one is no longer valid.
		Until(() => InGameManager.Instance.Enemys.Any(e => e.mValidState && e.UniqueNumber == Ids.MonsterUnique + 1));
		Assert.DoesNotContain(InGameManager.Instance.Enemys, e => e.mValidState && e.UniqueNumber == Ids.MonsterUnique);
		Assert.Contains(10, Received("fighter"));
	}

	[Fact]
	public void TheLifePotionHotkeyRestoresLifeAndCountsDown()
	{
		CreateCharacter("drinker", "Hong");
		// Set before OnClickPLAYGAME so that entering the world loads 30 of 100.
		server.GetAccount("drinker").Current.Life = 30;
		Do("call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickPLAYGAME");
		Until(() => Shown(Hud), 15f);
		Assert.Equal("30/100", Text(Hud + "/UICharacterInfo/HPLabel"));
		Do("call " + Hud + "/UIUseItem/ItemHotkeyBtns UIItemHotBtn.OnClickUseHotKeyItem");
		Until(() => Text(Hud + "/UICharacterInfo/HPLabel") == "100/100");
		// The hotkey's stack of 10 potions drops by one.
		Until(() => Text(Hud + "/UIUseItem/ItemHotkeyBtns/ItemCntLabel") == "9");
		Assert.Equal(100, server.GetAccount("drinker").Current.Life);
		Assert.Contains(16, Received("drinker"));
	}

	[Fact]
	public void TheMonsterHitByThePlayerHitsBackWithItsAttack()
	{
		EnterWorld("bitten", "Hong");
		// The test keeps attacking, since the life falls only when the monster strikes back.
		AttackUntil(() => Text(Hp) == "88/100");
		Assert.Equal(88, server.GetAccount("bitten").Current.Life);
		// The hit came from the monster's attack aimed at this player.
		G_ACTION_INFO attack = InGameManager.Instance.Enemys.First(e => e.mValidState).MonsterInfo.mG_ACTION_INFO;
		Assert.Equal(1, attack.mTargetObjectSort);
		// The monster's action names this player's server index as its target.
		Assert.Equal(InGameManager.Instance.Players[0].ObjectIndex, attack.mTargetObjectServerIndex);
	}

	[Fact]
	public void AtNoLifeTheDeathPopupCountsDownThenTheNormalReviveBringsBackATenth()
	{
		CreateCharacter("victim", "Hong");
		// Low life so the monster's answer reaches 0 within the attack loop.
		server.GetAccount("victim").Current.Life = 12;
		Do("call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickPLAYGAME");
		Until(() => Shown(Hud) && Find("MONSTER_OBJECT_001") != null, 15f);
		AttackUntil(() => Shown(Popup));
		Assert.Equal("0/100", Text(Hp));
		Assert.Equal(Message(508), Text(Popup + "/TitleLabel"));
		// The normal revive stays unusable until the countdown ends.
		Assert.False(Find(Popup + "/normalReviveBtnCollider").GetComponent<BoxCollider>().enabled);
		Until(() => Text(Popup + "/DeadDelayTimerLabel") == "0 초", 15f);
		Assert.True(Find(Popup + "/normalReviveBtnCollider").GetComponent<BoxCollider>().enabled);
		// Without item 1107 the perfect revive is the popup's own refusal: nothing is sent.
		Do("call " + Popup + " UIDeadPopup.OnClick_PERFECT_REVIVE");
		Assert.Equal(Message(513), Text("UIController/PopUpCommonMsg/LBMsg"));
		Assert.True(Shown(Popup));
		Do("call " + Popup + " UIDeadPopup.OnClick_NORMAL_REVIVE");
		// A tenth of the 100 maximum: 10.
		Until(() => Text(Hp) == "10/100");
		Assert.False(Shown(Popup));
		Assert.Equal(10, server.GetAccount("victim").Current.Life);
		// Only the normal revive sent a type-11 request.
		Assert.Single(Received("victim"), type => type == 11);
	}

	[Fact]
	public void ASkillOnTheHotkeyAddsItsAttackAndTakesItsManaOnce()
	{
		EnterWorld("caster", "Hong");
		// Strike 1 learned on the skill page and put on the first quick slot.
		Do("call " + Hud + " UIInGame.OnClickShortCutCharacterMenu");
		Do("wait 0.3");
		Do("call UIController/UICharacter_new(Clone) UICharacterPanel.OnClickSkillMenu");
		Do("wait 0.3");
		// Row 3 of the skill list is Strike 1.
		string strike = SkillPage + "/ScrollView/ListView/3";
		Do("call " + strike + " UISkillItem_New.OnClickSelectSkillItem");
		Do("call " + strike + " UISkillItem_New.OnClickLearnCurrSelectSkill");
		Until(() => Text(strike + "/SkillLevel") == "Lv. [84d8fe]1[-]");
		Do("call " + strike + " UISkillItem_New.OnClickRegistrationSelectedSkillItem");
		Do("call " + SkillPage + "/QuickSlotManager/QuickSlots UIQuickSlot.OnClickSelectSkillQuickSlot");
		// The server records 8 in the first skill hotkey slot once the quick slot is set.
		Until(() => server.GetAccount("caster").Current.SkillHotkeys[0] == 8);
		Do("call UIController/TopMenu(Clone) UITopMenu.OnClickExitBtn");
		Until(() => Shown(Hud + "/UISkillBtns/SkillHotBtn/SkillSpr"));
		// The skill button is pressed only once the character's animation is idle.
		Until(() => UtilitySetting.isCheckAnimationIdle());
		Do("call " + Hud + "/UISkillBtns/SkillHotBtn UISkillHotBtn.OnClickSkillBtnAction");
		// Attack 10 of level 1 and 20 of Strike 1 at grade 1; its mana is 10 of 50.
		Until(() => Text(TargetHp) == "90/120", 10f);
		// 50 mana less Strike's 10 is 40.
		Until(() => Text(Hud + "/UICharacterInfo/MPLabel") == "40/50");
		// A second later the server still holds 40, so the mana was taken only once and not again
		// with each hit.
		Do("wait 1");
		Assert.Equal(40, server.GetAccount("caster").Current.Mana);
	}

	[Fact]
	public void ALevelUpShowsTheExperienceLeftOverOnTheNewLevel()
	{
		CreateCharacter("climber", "Hong");
		// 90 of level 1's 100, so the next kill's 30 crosses the threshold.
		server.GetAccount("climber").Current.Experience = 90;
		Do("call UIController/CHARSELECTPanel(Clone) CHARSELECTPanelUI.OnClickPLAYGAME");
		Until(() => Shown(Hud) && Find("MONSTER_OBJECT_001") != null, 15f);
		Assert.Equal("90.00%", Text(Hud + "/UIExp/ExpLabel"));
		AttackUntil(() => Text(Hud + "/UICharacterInfo/LevelLabel") == "Lv.2");
		// 90 + 30 is 20 over level 1's 100, of level 2's 200.
		Until(() => Text(Hud + "/UIExp/ExpLabel") == "10.00%");
		Character character = server.GetAccount("climber").Current;
		Assert.Equal(2, character.Level);
		// 90 + 30 - 100 = 20, which is 10.00% of level 2's 200.
		Assert.Equal(20, character.Experience);
	}

	// Presses the HUD attack button each frame until the condition holds.
	void AttackUntil(Func<bool> condition)
	{
		// The press comes before the check, so there is at least one attack, and the loop gives up
		// after 20 seconds.
		Until(() =>
		{
			Do("call " + Hud + " UIInGame.OnClickNormalATTACK");
			return condition();
		}, 20f);
	}
}
