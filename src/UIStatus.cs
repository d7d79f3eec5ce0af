/*
 * Fills one label per AchivementType with a string keyed by the type's int value and the profile's
 * count. The label is named Lb plus the type name without its first character, so kCumulativeTap
 * fills LbCumulativeTap.
 */
using System;
using UnityEngine;

/// <summary>
/// The profile's counters and dream level, read on every Open.
/// </summary>
public class UIStatus : UIBase
{
	public void Open()
	{
		StringBagStorage storage = LogicDataManager.Instance.StringBagStorage;
		transform.FindChild("LbTitle").GetComponent<UILabel>().text = storage.GetString("status");
		foreach (AchivementType type in Enum.GetValues(typeof(AchivementType)))
		{
			transform.FindChild("Lb" + type.ToString().Substring(1)).GetComponent<UILabel>().text = storage.GetString("status." + (int)type) + " : " + UserManager.Instance.GetAchivementValue(type);
		}
		transform.FindChild("LbDreamLevel").GetComponent<UILabel>().text = storage.GetString("dreamlevel") + " : " + UserManager.Instance.DreamLevel;

		gameObject.SetActive(true);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
	}
}
