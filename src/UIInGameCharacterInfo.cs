using UnityEngine;

/// <summary>
/// The HUD's own character box: name, level, HP and MP bars with "current/max" labels, and one
/// icon per buff sort. Values come from the local player, Players[0] of InGameManager, and from the
/// character's global data.
/// </summary>
public class UIInGameCharacterInfo : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UIProgressBar HPProgress;
	public UILabel HPLabel;
	public UIProgressBar MPProgress;
	public UILabel MPLabel;
	/// <summary>
	/// Indexed by buff sort (the rows of mSkillBuffInfo).
	/// </summary>
	public GameObject[] BuffIcons;

	public void InitializeSetData()
	{
		UpdateCharacterInfo();
		UpdateCharacterBuffInfo();
	}

	/// <summary>
	/// Name, level, HP and MP, after a level or stat change.
	/// </summary>
	public void UpdateCharacterInfo()
	{
		setNameLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName);
		setLevelLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel);

		if (null != InGameManager.Instance && null != InGameManager.Instance.Players && 0 < InGameManager.Instance.Players.Length)
		{
			G_OBJECT_FOR_AVATAR avatar = InGameManager.Instance.Players[0].AvatarInfo;
			setGauge(HPProgress, HPLabel, avatar.mLifeInfo[1], avatar.mLifeInfo[0]);
			setGauge(MPProgress, MPLabel, avatar.mManaInfo[1], avatar.mManaInfo[0]);
		}
	}

	/// <summary>
	/// The network handler passes the stored values before it overwrites them: the previous current
	/// value, the maximum, then the new current value, which is what is shown.
	/// </summary>
	public void SetHP(int prevHP, int maxHP, int currHP)
	{
		setGauge(HPProgress, HPLabel, currHP, maxHP);
	}

	public void SetMP(int prevMP, int maxMP, int currMP)
	{
		setGauge(MPProgress, MPLabel, currMP, maxMP);
	}

	/// <summary>
	/// A buff sort shows its icon while its first column in mSkillBuffInfo is not 0.
	/// </summary>
	public void UpdateCharacterBuffInfo()
	{
		if (null == BuffIcons || null == InGameManager.Instance || null == InGameManager.Instance.Players || 0 == InGameManager.Instance.Players.Length)
			return;

		int[,] buffInfo = InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo;

		for (int i = 0; i < BuffIcons.Length && i < buffInfo.GetLength(0); i++)
		{
			if (null != BuffIcons[i])
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(0 != buffInfo[i, 0], BuffIcons[i]);
			}
		}
	}

	private void setNameLabel(string name)
	{
		if (null != NameLabel)
		{
			UtilitySetting.SET_LABEL(NameLabel, name, Color.white);
		}
	}

	private void setLevelLabel(int level)
	{
		if (null != LevelLabel)
		{
			UtilitySetting.SET_LABEL(LevelLabel, string.Format("Lv.{0}", level), Color.white);
		}
	}

	/// <summary>
	/// A maximum of 0 or less shows an empty bar.
	/// </summary>
	private void setGauge(UIProgressBar bar, UILabel label, int curr, int max)
	{
		if (null != bar)
		{
			bar.value = (0 < max) ? (curr * 1.0f) / (max * 1.0f) : 0f;
		}

		if (null != label)
		{
			UtilitySetting.SET_LABEL(label, string.Format("{0}/{1}", curr, max), Color.white);
		}
	}
}
