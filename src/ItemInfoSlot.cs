using UnityEngine;

/// <summary>
/// One ability row of the item detail popups (UIEquipmentInfo, UIEquipmentInfo_new), which build
/// seven of them from a preset and stack the visible ones DeltaOffset apart. The row number picks
/// what it shows: 0 enhance value, 1 melt value, 2 enhance success rate, 3 melt value, 4 melt
/// success rate, 5 equip level, 6 upgrade.
/// </summary>
public class ItemInfoSlot : MonoBehaviour
{
	public UILabel TitleLabel;
	public UILabel ValueLabel;
	/// <summary>
	/// Height of the row, set on the preset.
	/// </summary>
	public float DeltaOffset;

	private static readonly string[] titles = { "강화수치", "재련수치", "강화성공율", "재련수치", "재련성공율", "장착레벨", "갱신" };

	public void SetData(int type)
	{
		if (null != TitleLabel && type >= 0 && type < titles.Length)
		{
			UtilitySetting.SET_LABEL(TitleLabel, titles[type], Color.white);
		}

		setValueLabel(string.Empty);
	}

	/// <summary>
	/// Fills the value for the shown item. Only rows 0, 5 and 6 have a value the popups pass or the
	/// item table holds; the others keep an empty value.
	/// </summary>
	public void ResetData(int type, int itemIndex, int improve)
	{
		SetData(type);

		switch (type)
		{
			case 0:
				setValueLabel(string.Format("+{0}", improve));
				break;
			case 5:
				setValueLabel(string.Format("Lv.{0}", S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex)));
				break;
			case 6:
				setValueLabel(string.Format("+{0}", S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(itemIndex)));
				break;
			default:
				break;
		}
	}

	private void setValueLabel(string value)
	{
		if (null != ValueLabel)
		{
			UtilitySetting.SET_LABEL(ValueLabel, value, Color.white);
		}
	}
}
