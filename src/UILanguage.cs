using PelbeLor.Library.Language;

/// <summary>
/// One button per shipped language; a choice switches the strings and is kept.
/// </summary>
public class UILanguage : UIBase
{
	public void Open()
	{
		transform.FindChild("LbTitle").GetComponent<UILabel>().text = LogicDataManager.Instance.StringBagStorage.GetString("language");
		gameObject.SetActive(true);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClickBtEnglish()
	{
		changeLanguage(LanguageType.kEnglish);
	}

	public void OnClickBtKorean()
	{
		changeLanguage(LanguageType.kKorean);
	}

	private void changeLanguage(LanguageType language)
	{
		LogicDataManager.Instance.StringBagStorage.ChangeLanguage(language);
		UIManager.Instance.UpdateText();
		Close();
	}
}
