/*
 * Shows a monster's localized name, and its HP as text plus a bar filled to the HP share.
 * SetMonster stores the creature id that UpdateText looks up, and UpdateStatus takes the current
 * and max HP.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;

public class UIMonsterStatus : MonoBehaviour
{
	#region Private Variable
	private UILabel m_lbName;
	private UIProgressBar m_progressBar;
	private UILabel m_lbHp;
	private UIProgressBar m_hpBar;
	private int m_creatureId;
	#endregion

	#region Private Function
	private void Awake()
	{
		// Awake caches child widgets by fixed paths, so LbName, LbHp and HpBar must exist as
		// children.
		m_lbName = transform.FindChild("LbName").GetComponent<UILabel>();
		m_lbHp = transform.FindChild("LbHp").GetComponent<UILabel>();	
		m_hpBar = transform.FindChild("HpBar").GetComponent<UIProgressBar>();
	}
	#endregion

	#region Public Function
	public void SetMonster(int creatureId)
	{
		m_creatureId = creatureId;
		UpdateText();
	}

	public void UpdateText()
	{
		CreatureData creatureData = LogicDataManager.Instance.CreatureDataStorage.CreatureDataDict[m_creatureId];
		m_lbName.text = LogicDataManager.Instance.StringBagStorage.GetString(creatureData.name);
	}

	public void UpdateStatus(BigInteger hp, BigInteger maxHp)
	{
		m_lbHp.text = hp.ToString() + " " + LogicDataManager.Instance.StringBagStorage.GetString("hp");
		// The fill is a whole percent divided by 100: hp 37 and maxHp 200 give 3700/200 = 18 in
		// BigInteger math, so the value is 0.18, with any remainder cut rather than rounded.
		m_hpBar.value = int.Parse(((hp * 100) / maxHp).ToString()) / 100.0f;
	}
	#endregion
}
