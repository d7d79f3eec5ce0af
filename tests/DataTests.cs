using PelbeLor.Library.Data;
using Xunit;

public class DataTests
{
	[Fact]
	public void EveryLanguageHoldsEveryKey()
	{
		GameRun.Start();
		PList bag = new PList(UnityEngine.Resources.Load<UnityEngine.TextAsset>("Data/StringBag").text);
		Assert.Equal(((PList)bag["kEnglish"]).Keys, ((PList)bag["kKorean"]).Keys);
	}
}
