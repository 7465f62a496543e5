/*
 * Drives one button of the vehicle customisation screen through shared VehicleDisplayRotation
 * state. btnType 1 buttons are tabs that glow when currentSelectedItem equals their btnNumber.
 * Types 2, 3 and 4 are items shown only while the selected tab equals their btnType, and they use
 * the paintPrice, tyrePrice and upgradePrice tables respectively. Clicks write the chosen tab,
 * colour, tyre or upgrade back into that shared state. Per-vehicle paint and tyre status comes
 * from PlayerPrefs and picks the texture, which in turn decides when a price label shows.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_VehicleSelection : MonoBehaviour
{
	/// <summary>
	/// Values 1 to 4 select the tab, paint, tyre or upgrade behaviour; other values do nothing.
	/// </summary>
	public int btnType;

	public int btnNumber;

	private Texture2D normalTexture;

	public Transform labelPrefab;

	public Texture2D glowTexture;

	private AKLabel priceLabel;

	/// <summary>
	/// Last upgrade price applied to the label; −1 marks a button with no upgrade left.
	/// </summary>
	private int upgradePriceLocal;

	public int serial;

	public void Start()
	{
		// Tab and upgrade textures are replaced from Language.finalButtonTextures before
		// normalTexture is cached, so normal means the language-specific image.
		if (this.btnType == 1 || this.btnType == 4)
		{
			base.GetComponent<GUITexture>().texture = Language.finalButtonTextures[this.serial];
		}
		this.normalTexture = (Texture2D)base.GetComponent<GUITexture>().texture;
		// Font size scales with screen height: 20 at 640 px, and 33 at 1080 px through integer
		// division.
		int num = 20 * Screen.height / 640;
		if (this.btnType == 2 && this.btnNumber >= 4)
		{
			// Label positions convert the bottom-left pixel inset into coordinates centred on the
			// screen by subtracting half the screen size. Only paint and tyre buttons numbered 4
			// and up get a price label.
			this.priceLabel = new AKLabel(this.labelPrefab, new Vector3(base.GetComponent<GUITexture>().pixelInset.x + base.GetComponent<GUITexture>().pixelInset.width * 0.55f - Screen.width / 2f, base.GetComponent<GUITexture>().pixelInset.y + base.GetComponent<GUITexture>().pixelInset.height * 0.89f - Screen.height / 2f, 3f), string.Format("{0:F0}", VehicleDisplayRotation.paintPrice[this.btnNumber]), num);
			this.priceLabel.setAnchor(TextAnchor.UpperCenter);
			this.priceLabel.setAlignment(TextAlignment.Left);
			this.priceLabel.setColor(Color.black);
		}
		if (this.btnType == 3 && this.btnNumber >= 4)
		{
			this.priceLabel = new AKLabel(this.labelPrefab, new Vector3(base.GetComponent<GUITexture>().pixelInset.x + base.GetComponent<GUITexture>().pixelInset.width * 0.55f - Screen.width / 2f, base.GetComponent<GUITexture>().pixelInset.y + base.GetComponent<GUITexture>().pixelInset.height * 0.99f - Screen.height / 2f, 3f), string.Format("{0:F0}", VehicleDisplayRotation.tyrePrice[this.btnNumber]), num);
			this.priceLabel.setAnchor(TextAnchor.UpperCenter);
			this.priceLabel.setAlignment(TextAlignment.Left);
			this.priceLabel.setColor(Color.black);
		}
		if (this.btnType == 4)
		{
			this.priceLabel = new AKLabel(this.labelPrefab, new Vector3(base.GetComponent<GUITexture>().pixelInset.x + base.GetComponent<GUITexture>().pixelInset.width * 0.48f - Screen.width / 2f, base.GetComponent<GUITexture>().pixelInset.y + base.GetComponent<GUITexture>().pixelInset.height * 0.26f - Screen.height / 2f, 3f), string.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[this.btnNumber]), num);
			this.priceLabel.setAnchor(TextAnchor.MiddleLeft);
			this.priceLabel.setAlignment(TextAlignment.Left);
			this.upgradePriceLocal = 0;
		}
		// Labels start hidden; Update decides when they appear.
		if (this.priceLabel != null)
		{
			this.priceLabel.setActive(false);
		}
	}

	public void Update()
	{
		if (this.btnType == 1)
		{
			if (VehicleDisplayRotation.currentSelectedItem == this.btnNumber && base.GetComponent<GUITexture>().texture != this.glowTexture)
			{
				base.GetComponent<GUITexture>().texture = this.glowTexture;
			}
			if (VehicleDisplayRotation.currentSelectedItem != this.btnNumber && base.GetComponent<GUITexture>().texture != this.normalTexture)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture;
			}
		}
		// Item buttons hide themselves unless their own category is the selected tab.
		if (this.btnType == 2 || this.btnType == 3 || this.btnType == 4)
		{
			if (VehicleDisplayRotation.currentSelectedItem == this.btnType && !base.GetComponent<GUITexture>().enabled)
			{
				base.GetComponent<GUITexture>().enabled = true;
			}
			if (VehicleDisplayRotation.currentSelectedItem != this.btnType && base.GetComponent<GUITexture>().enabled)
			{
				base.GetComponent<GUITexture>().enabled = false;
			}
			// The enabled button matching the shown vehicle's target paint or tyre publishes its
			// inset corner as colourBorderPosition.
			if (VehicleDisplayRotation.currentSelectedItem == 2 && ((VehicleTextureLinks)VehicleDisplayRotation.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTexture == this.btnNumber && base.GetComponent<GUITexture>().enabled)
			{
				VehicleDisplayRotation.colourBorderPosition = new Vector2(base.GetComponent<GUITexture>().pixelInset.x, base.GetComponent<GUITexture>().pixelInset.y);
			}
			if (VehicleDisplayRotation.currentSelectedItem == 3 && ((VehicleTextureLinks)VehicleDisplayRotation.currentUpperTransform.GetComponent(typeof(VehicleTextureLinks))).targetTyre == this.btnNumber && base.GetComponent<GUITexture>().enabled)
			{
				VehicleDisplayRotation.colourBorderPosition = new Vector2(base.GetComponent<GUITexture>().pixelInset.x, base.GetComponent<GUITexture>().pixelInset.y);
			}
			if (this.priceLabel != null)
			{
				if (!VehicleDisplayRotation.featuresVisible)
				{
					if (this.priceLabel.active)
					{
						this.priceLabel.setActive(false);
					}
				}
				else
				{
					// For paint and tyres, the price shows only while the glow texture is on,
					// which status 0 selects below.
					if (this.btnType == 2 || this.btnType == 3)
					{
						if (base.GetComponent<GUITexture>().enabled && base.GetComponent<GUITexture>().texture == this.glowTexture && !this.priceLabel.active)
						{
							this.priceLabel.setActive(true);
						}
						if (base.GetComponent<GUITexture>().enabled == false || base.GetComponent<GUITexture>().texture == this.normalTexture)
						{
							if (this.priceLabel.active)
							{
								this.priceLabel.setActive(false);
							}
						}
					}
					// Upgrade labels show while the texture is not the glow one; the glow texture
					// marks the −1 price case below.
					if (this.btnType == 4)
					{
						if (base.GetComponent<GUITexture>().enabled && base.GetComponent<GUITexture>().texture != this.glowTexture && !this.priceLabel.active)
						{
							this.priceLabel.setActive(true);
						}
						if (!base.GetComponent<GUITexture>().enabled && this.priceLabel.active)
						{
							this.priceLabel.setActive(false);
						}
					}
				}
			}
		}
		if (this.btnType == 2)
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so an unset
			// paintStatus{car}_{button} shows the glow texture.
			if (PlayerPrefs.GetInt(string.Concat(new object[]
			{
				"paintStatus",
				VehicleDisplayRotation.targetDisplayedCar,
				"_",
				this.btnNumber
			})) == 0 && base.GetComponent<GUITexture>().texture != this.glowTexture)
			{
				base.GetComponent<GUITexture>().texture = this.glowTexture;
			}
			if (PlayerPrefs.GetInt(string.Concat(new object[]
			{
				"paintStatus",
				VehicleDisplayRotation.targetDisplayedCar,
				"_",
				this.btnNumber
			})) == 1 && base.GetComponent<GUITexture>().texture != this.normalTexture)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture;
			}
		}
		if (this.btnType == 3)
		{
			if (PlayerPrefs.GetInt(string.Concat(new object[]
			{
				"tyreStatus",
				VehicleDisplayRotation.targetDisplayedCar,
				"_",
				this.btnNumber
			})) == 0 && base.GetComponent<GUITexture>().texture != this.glowTexture)
			{
				base.GetComponent<GUITexture>().texture = this.glowTexture;
			}
			if (PlayerPrefs.GetInt(string.Concat(new object[]
			{
				"tyreStatus",
				VehicleDisplayRotation.targetDisplayedCar,
				"_",
				this.btnNumber
			})) == 1 && base.GetComponent<GUITexture>().texture != this.normalTexture)
			{
				base.GetComponent<GUITexture>().texture = this.normalTexture;
			}
		}
		// upgradePriceLocal starts at 0, so the first Update with a nonzero price refreshes the
		// label; a price of exactly 0 never triggers a refresh.
		if (this.btnType == 4 && this.upgradePriceLocal != VehicleDisplayRotation.upgradePrice[this.btnNumber])
		{
			this.upgradePriceLocal = VehicleDisplayRotation.upgradePrice[this.btnNumber];
			// A price of −1 sets ZoomingGUINew.flag to 1, shows the glow texture and hides the
			// label; any other price restores flag 0 and the normal texture.
			if (this.upgradePriceLocal != -1)
			{
				this.priceLabel.setString(string.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[this.btnNumber]));
				((ZoomingGUINew)base.GetComponent(typeof(ZoomingGUINew))).flag = 0;
				base.GetComponent<GUITexture>().texture = this.normalTexture;
			}
			else
			{
				((ZoomingGUINew)base.GetComponent(typeof(ZoomingGUINew))).flag = 1;
				base.GetComponent<GUITexture>().texture = this.glowTexture;
				this.priceLabel.setActive(false);
			}
		}
	}

	/// <summary>
	/// Selection happens on press for tabs, paints and tyres, but upgrades wait for a completed
	/// click.
	/// </summary>
	public void OnMouseDown()
	{
		if (this.btnType == 1)
		{
			VehicleDisplayRotation.currentSelectedItem = this.btnNumber;
		}
		if (this.btnType == 2)
		{
			VehicleDisplayRotation.selectedColour = this.btnNumber;
		}
		if (this.btnType == 3)
		{
			VehicleDisplayRotation.selectedTyre = this.btnNumber;
		}
	}

	public void OnMouseUpAsButton()
	{
		// Upgrades whose price is −1 ignore clicks.
		if (this.btnType == 4)
		{
			if (this.upgradePriceLocal != -1)
			{
				VehicleDisplayRotation.selectedUpgrade = this.btnNumber;
			}
		}
	}
}
