// The theme page (ThemeSelection) and the coin shop (Shop).
using UnityEngine;

public static partial class Scenes
{
	static void Themes()
	{
		// The same shape as the garage: a page object with sound, its script, and the two frames
		// at z 10 over the 480 x 320 layout.
		Transform labelPrefab = LabelPrefab();
		var page = new GameObject("ThemeSelection");
		page.AddComponent<AudioSource>();
		ThemeSelection themes = page.AddComponent<ThemeSelection>();
		themes.closeSound = new AudioClip("close");
		themes.cashSound = new AudioClip("cash");
		themes.labelPrefab = labelPrefab;
		themes.frameLeft = Gui("FrameLeft", "frameLeft", 0, 0, 240, 320, 10);
		themes.frameRight = Gui("FrameRight", "frameRight", 240, 0, 240, 320, 10);
		Transform hideBg = Gui("HideBg", "dim", 0, 0, 480, 320, 9).transform;
		// The array is indexed by theme number 1 to 4, so slot 0 stays null.
		var buttons = new GUITexture[5];
		for (int i = 1; i <= 4; i++)
		{
			// The four theme buttons run 115 apart at x 20, 135, 250 and 365, each 100 x 120 at y
			// 120; theme 4 spans x 365 to 465.
			btn_ThemeBuySelect theme = Button<btn_ThemeBuySelect>("Theme" + i, "theme" + i, 20 + (i - 1) * 115, 120, 100, 120, 2);
			theme.btnNumber = i;
			theme.normalTexture = Tex("theme" + i);
			theme.glowTexture = Tex("theme" + i + "_glow");
			theme.lockNormalTexture = Tex("theme" + i + "_locked");
			theme.lockGlowTexture = Tex("theme" + i + "_locked_glow");
			// All four buttons share the one dim background.
			theme.hideBg = hideBg;
			buttons[i] = theme.GetComponent<GUITexture>();
		}
		// Only themes 2 to 4 are handed to the page script.
		themes.btn2 = buttons[2];
		themes.btn3 = buttons[3];
		themes.btn4 = buttons[4];
		Transform alert = Group("Alert").transform;
		themes.alertGroup = alert;
		AlertBackground(alert);
		// Confirm and GetCoins are both placed at (130, 80) in the alert.
		themes.buyButton = ZoomButton<btn_ThemeBuyConfirm>("Confirm", 16, 130, 80, alert, 8).GetComponent<GUITexture>();
		themes.getcoinsButton = ZoomButton<btn_ThemeDisplayShop>("GetCoins", 18, 130, 80, alert, 8).GetComponent<GUITexture>();
		ZoomButton<btn_ThemeBuyCancel>("Cancel", 17, 260, 80, alert, 8);
		ZoomButton<btn_ThemeBack>("Back", 8, 10, 10);
		Adjust();
	}

	// The alert's text, by StaticAlertGUI.currentAlert: unlock car, paint, tyre, speed, handling, braking, theme, cash.
	static void AlertBackground(Transform alert)
	{
		// The background is at z 7, one below the alert buttons at 8.
		StaticAlertGUI text = Gui("AlertBackground", "alert", 90, 60, 300, 200, 7, alert).gameObject.AddComponent<StaticAlertGUI>();
		// The eight serials run 34 to 41, one for each alert kind in the order given above.
		text.serial1 = 34; text.serial2 = 35; text.serial3 = 36; text.serial4 = 37;
		text.serial5 = 38; text.serial6 = 39; text.serial7 = 40; text.serial8 = 41;
	}

	static void Shop()
	{
		Transform labelPrefab = LabelPrefab();
		var page = new GameObject("Shop");
		page.AddComponent<AudioSource>();
		Shop shop = page.AddComponent<Shop>();
		shop.closeSound = new AudioClip("close");
		shop.bonusSound = new AudioClip("bonus");
		shop.labelPrefab = labelPrefab;
		shop.frameLeft = Gui("FrameLeft", "frameLeft", 0, 0, 240, 320, 10);
		shop.frameRight = Gui("FrameRight", "frameRight", 240, 0, 240, 320, 10);
		var packs = new GUITexture[5];
		// The packs use the same layout as the theme buttons, indexed 1 to 4 with slot 0 null.
		for (int i = 1; i <= 4; i++)
		{
			btn_ShopBuyCoins pack = Button<btn_ShopBuyCoins>("Pack" + i, "pack" + i, 20 + (i - 1) * 115, 120, 100, 120, 2);
			pack.btnNumber = i;
			packs[i] = pack.GetComponent<GUITexture>();
		}
		shop.btn1 = packs[1];
		shop.btn2 = packs[2];
		shop.btn3 = packs[3];
		shop.btn4 = packs[4];
		Transform alert = Group("Alert").transform;
		shop.alertGroup = alert;
		// The shop's alert background is a plain texture with no StaticAlertGUI.
		Gui("AlertBackground", "purchaseAlert", 90, 60, 300, 200, 7, alert);
		ZoomButton<btn_ShopOk>("Ok", 27, 205, 80, alert, 8);
		// The dim background sits at z 9, above the alert at 7 and 8.
		shop.hideBg = Gui("HideBg", "dim", 0, 0, 480, 320, 9).transform;
		ZoomButton<btn_ShopBack>("Back", 8, 10, 10);
		ZoomButton<btn_ShopPlay>("PlayRace", 1, 400, 10);
		Adjust();
	}
}
