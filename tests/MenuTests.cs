/*
 * Exercises the menu through its button methods and PlayerPrefs. Each test sets the saved wallet
 * or progress and gives the menu a start-up prefab carrying the ad and analytics services. It runs
 * a frame so the menu reads them, then presses buttons and checks prefs, texts, shown ads and
 * logged events. Saved prefs outlive a menu, so a second menu can confirm what the first wrote.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Xunit;

/// <summary>The menu scene, started by frames and driven by its buttons.</summary>
public class MenuTests : Scene
{
	/// <summary>The menu with the start-up prefab that brings the ad and analytics services.</summary>
	static BB_menu StartMenu(int score)
	{
		// The wallet comes from the Score pref, so it must be set before the first frame.
		PlayerPrefs.SetInt("Score", score);
		GameObject services = Make("Services");
		services.AddComponent<GBNHZshow>();
		services.AddComponent<LANRIDORFlurry>();
		// The object is marked as a prefab and handed to the initializer, which puts one copy in
		// the scene on the first frame.
		Engine.MakePrefab(services);
		Make("Initializer").AddComponent<BB_Initializer>().prefabsToInitialize = new GameObject[] { services };
		BB_menu menu = Menu();
		menu.Bars = new Image[] { Make("Bar").AddComponent<Image>() };
		menu.UpgradeCostText = new Text[] { Make("Cost").AddComponent<Text>() };
		menu.UpgradeCostIcon = new GameObject[] { Make("Icon") };
		return menu;
	}

	[Fact]
	public void StartUpPrefabServesTheUpgradeShopAndTheWalletShowsWhatIsLeft()
	{
		PlayerPrefs.SetInt("upgradeid=0", 2);
		BB_menu menu = StartMenu(4000);
		Run(0.02f);
		// The services are the prefab's copy in the scene.
		Assert.Equal(new Object[] { GBNHZshow.Instance }, Object.FindObjectsOfType(typeof(GBNHZshow)));
		// Both services live on that one copied object.
		Assert.Same(LANRIDORFlurry.Instance.gameObject, GBNHZshow.Instance.gameObject);
		Assert.Equal("4000", menu.moneyText.text);
		// Upgrade 0 at level 2 is priced 3500.
		Assert.Equal("3500", menu.UpgradeCostText[0].text);
		// After this purchase, 4000 - 3500 leaves 500 and the level goes to 3. The bar fills to
		// 3/8 and the next cost reads 5000; the "shop" ad shows and one "Upgrade" event is logged.
		menu.BTN_TryToBuyUpgrade(0);
		Assert.Equal(3, PlayerPrefs.GetInt("upgradeid=0"));
		Assert.Equal(500, PlayerPrefs.GetInt("Score"));
		Assert.Equal(3f / 8, menu.Bars[0].fillAmount);
		Assert.Equal("5000", menu.UpgradeCostText[0].text);
		Assert.Equal(new[] { "shop" }, GBNHZshow.Instance.shown);
		Assert.Equal(new[] { "Upgrade" }, LANRIDORFlurry.Instance.events);
		// With 500 against a cost of 5000, the second press changes nothing and shows no ad.
		menu.BTN_TryToBuyUpgrade(0);
		Assert.Equal(3, PlayerPrefs.GetInt("upgradeid=0"));
		Assert.Single(GBNHZshow.Instance.shown);
		// The second money label catches up only on the next frame.
		Run(0.02f);
		Assert.Equal("500", menu.MoneyText.GetComponent<Text>().text);
		menu.AddMoney();
		Assert.Equal(100500, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void BoughtColourIsChosenMarkedAndPaintsItsVehicle()
	{
		BB_menu menu = StartMenu(1000);
		menu.ButtonBuyColor = new GameObject[12];
		// Each button has its own slot, so a mark's parent tells which button it marks.
		for (int i = 0; i < 12; i++) menu.ButtonBuyColor[i] = Make("Colour", Make("Slot").transform).AddComponent<RectTransform>().gameObject;
		menu.ColorMarks = new RectTransform[3];
		for (int i = 0; i < 3; i++) menu.ColorMarks[i] = Make("Mark").AddComponent<RectTransform>();
		ColorizeVehicle vehicle = Make("Truck").AddComponent<ColorizeVehicle>();
		vehicle.vehicle_id = 2;
		vehicle.renderers = new Renderer[] { vehicle.gameObject.AddComponent<MeshRenderer>() };
		vehicle.colors = new Color[] { Color.white, new Color(1, 0, 0), Color.grey, new Color(0, 0, 1) };
		Run(0.02f);
		// On the first frame vehicle 2's mark moves into button 8's slot. Button 9 is that
		// vehicle's colour 1: selecting it saves 1 and paints the renderer colors[1], red.
		Assert.Same(menu.ButtonBuyColor[8].transform.parent, menu.ColorMarks[2].parent);
		// Buying colour 9 costs 750 of the 1000, records the purchase and hides its buy button.
		menu.BTN_BuyColor(9);
		Assert.Equal(250, menu.money);
		Assert.Equal(1, PlayerPrefs.GetInt("ColorBought_id=9"));
		Assert.False(menu.ButtonBuyColor[9].activeSelf);
		menu.BTN_SelectColor(9);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedcolor_vehicle_id=2"));
		Assert.Same(menu.ButtonBuyColor[9].transform.parent, menu.ColorMarks[2].parent);
		Assert.Equal(new Color(1, 0, 0), vehicle.renderers[0].material.color);
		// At 250 this purchase fails: money is unchanged and no key is written.
		menu.BTN_BuyColor(10);
		Assert.Equal(250, menu.money);
		Assert.False(PlayerPrefs.HasKey("ColorBought_id=10"));
		// The wallet is saved: a menu started afresh shows it less the colour's cost.
		BB_menu fresh = Menu();
		Run(0.02f);
		Assert.Equal("250", fresh.moneyText.text);
		Image image = Make("Button").AddComponent<Image>();
		menu.BTN_ColorizeGrey(image);
		Assert.Equal(Color.grey, image.color);
		menu.BTN_ColorizeWhite(image);
		Assert.Equal(Color.white, image.color);
	}

	[Fact]
	public void LevelListOpensLevelsUpToOnePastTheLastEnded()
	{
		BB_menu menu = StartMenu(0);
		Text label = Make("Difficulty").AddComponent<Text>();
		// ChooseText reads the difficulty when enabled. It shows "Simple" at first, and "Hard"
		// only after SetDiff(1) and a disable and enable.
		label.gameObject.AddComponent<ChooseText>();
		menu.Stars = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		menu.Open = new Sprite();
		menu.Locked = new Sprite();
		menu.UI_Levels = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			menu.UI_Levels[i] = Make("Level" + i);
			menu.UI_Levels[i].AddComponent<Image>();
			// Load finds these children by the names "Image" and "Text".
			Make("Image", menu.UI_Levels[i].transform).AddComponent<Image>();
			Make("Text", menu.UI_Levels[i].transform);
		}
		PlayerPrefs.SetInt("LevelEnded1", 1);
		PlayerPrefs.SetInt("lvl11", 2);
		Run(0.02f);
		Assert.Equal("Simple", label.text);
		menu.SetDiff(1);
		label.gameObject.SetActive(false);
		label.gameObject.SetActive(true);
		Assert.Equal("Hard", label.text);
		// With these prefs, levels 0 to 2 get the Open sprite with visible stars and text, while 3
		// and 4 are locked. Level 1 shows Stars[2] for its stored 2; the others show Stars[0].
		menu.Load();
		for (int i = 0; i < 5; i++)
		{
			Image stars = menu.UI_Levels[i].transform.FindChild("Image").GetComponent<Image>();
			Assert.Equal(i < 3, stars.enabled);
			Assert.Equal(i < 3, menu.UI_Levels[i].transform.FindChild("Text").gameObject.activeSelf);
			Assert.Same(i < 3 ? menu.Open : menu.Locked, menu.UI_Levels[i].GetComponent<Image>().sprite);
			if (i < 3) Assert.Same(menu.Stars[i == 1 ? 2 : 0], stars.sprite);
		}
		// A locked level loads nothing. An open one saves ChosenLevel, logs its number and
		// difficulty, and requests scene 1.
		menu.LoadLevel(3);
		Assert.Null(Engine.SceneToLoad);
		menu.LoadLevel(2);
		Assert.Equal(2, PlayerPrefs.GetInt("ChosenLevel"));
		Assert.Equal(new[] { "StartLvl_2 Diff1" }, LANRIDORFlurry.Instance.events);
		Assert.Equal(1, Engine.SceneToLoad);
	}

	[Fact]
	public void PlayerDataIsWrittenToThePrefs()
	{
		// Each array element goes to its own key with the index appended, beside Score, Location
		// and LocationsCount.
		BB_menu.SavePlayerData(new PlayerData { LocationsCount = 2, Location = 1, Score = 70, LevelsCurrent = new[] { 3, 4 }, LevelsEnded = new[] { 2, 3 }, LevelsCount = new[] { 9, 10 } });
		Assert.Equal(new[] { 3, 4, 2, 3, 9, 10, 70, 1, 2 }, new[] { "LevelCurrent0", "LevelCurrent1", "LevelEnded0", "LevelEnded1", "LevelsCount0", "LevelsCount1", "Score", "Location", "LocationsCount" }.Select(PlayerPrefs.GetInt));
	}
}
