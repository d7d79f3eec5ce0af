using System.Collections.Generic;
using PelbeLor.Library.Data;
using Xunit;

public class DataTests
{
	[Fact]
	public void HeroRowShowsNameAndPriceFromTheData()
	{
		GameRun.Start();
		Assert.Equal("Archer", GameRun.Label("UIHero/Scroll View/Grid/UIItemHero2/Left/LbName"));
		Assert.Equal("5", GameRun.Label("UIHero/Scroll View/Grid/UIItemHero2/Right/BtLevelUp/LbCost"));
		Assert.Equal(101, LogicDataManager.Instance.DungeonDataStorage.DungeonDataDict.Count);
	}

	[Fact]
	public void StringsFormatTheirArgumentsAndGiveUnknownKeysBack()
	{
		GameRun.Start();
		StringBagStorage storage = LogicDataManager.Instance.StringBagStorage;
		Assert.Equal("New creature: Slime", storage.GetString("dictionary.discover", "Slime"));
		Assert.Equal("no.such.key", storage.GetString("no.such.key"));
	}

	[Fact]
	public void EveryLanguageHoldsEveryKey()
	{
		GameRun.Start();
		PList bag = new PList(UnityEngine.Resources.Load<UnityEngine.TextAsset>("Data/StringBag").text);
		Assert.Equal(((PList)bag["kEnglish"]).Keys, ((PList)bag["kKorean"]).Keys);
	}

	[Fact]
	public void FloatMultiplicationIsExactAndTruncatesTowardZero()
	{
		Assert.Equal(BigInteger.Parse("50000000000000000000"), BigInteger.FloatMultiplication(BigInteger.Parse("100000000000000000000"), 0.5f));
		Assert.Equal((BigInteger)(-7), BigInteger.FloatMultiplication(-15, 0.5f));
		Assert.Equal((BigInteger)5, BigInteger.FloatMultiplication(5, 1.07f));
		Assert.Equal((BigInteger)3, BigInteger.FloatMultiplication(40000, 0.0001f));
	}

	[Fact]
	public void AnEntryMissingAKeyFailsToLoad()
	{
		PList plist = new PList("<plist version=\"1.0\"><dict><key>desc</key><string>skill.desc.4</string><key>passiveComponent</key><array/></dict></plist>");
		Assert.Throws<KeyNotFoundException>(() => SkillData.LoadFromPlist(plist));
	}
}
