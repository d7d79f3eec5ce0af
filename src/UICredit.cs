/// <summary>
/// Credit screen; its text is looked up again on each Open, so language changes show.
/// </summary>
public class UICredit : UIBase
{
	public void Open()
	{
		transform.FindChild("LbCredit").GetComponent<UILabel>().text = LogicDataManager.Instance.StringBagStorage.GetString("credit.text");
		gameObject.SetActive(true);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
	}
}
