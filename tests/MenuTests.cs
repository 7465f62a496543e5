using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchSetsDefaultsOpensFramesAndShowsAnAd()
	{
		Play.Start("Menu");
		Play.Do("wait 60");
		Assert.Equal(new[] { 1, 2, 1, 1, 0 }, new[] { PlayerPrefs.GetInt("option1"), PlayerPrefs.GetInt("option2"), PlayerPrefs.GetInt("option3"), PlayerPrefs.GetInt("option4"), PlayerPrefs.GetInt("mylanguage", -1) });
		Assert.Equal("Play_en", Play.Texture("Play"));
		Assert.Equal(1f, Play.Find("FrameRight").transform.position.x, 3);
		Assert.Equal(-1f, Play.Find("FrameLeft").transform.position.x, 3);
		Assert.Equal(1, GoogleMobileAd.interstitialsShown);
	}
}
