using UnityEngine;
using Xunit;

/// <summary>One test a menu job, through the scenes as the example builds them.</summary>
public class MenuJobTests : Harness
{
	[Fact]
	public void StartUpShowsTheSavedWalletAndLevel()
	{
		Start(("energy", 12), ("energyDateTime", (System.Environment.TickCount - 1000).ToString()), ("MoneyAmount", 1234), ("DiamondNum", 7), ("experience", 150));
		string screen = Screen();
		Assert.Contains("EnergyLabel: 12/20", screen);
		Assert.Contains("MoneyLabel: 1,234", screen);
		Assert.Contains("DiamondLabel: 7", screen);
		Assert.Contains("ExprienceLabel: Lv." + Menu.GetLevelnum(), screen);
		Assert.Equal(MAINUISTATE.MAINUI, Menu.curmainuistate);
		Assert.True(Menu.mainUI.gameObject.activeInHierarchy);
		Assert.False(Menu.loadingUI.activeSelf);
	}
}
