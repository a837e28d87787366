/*
 * Runs the main menu's shop and level list, keeping the player's money in the "Score" preference.
 * Upgrade and color purchases read and write per-vehicle keys and deduct money. They then redraw
 * the bars, cost labels, buy buttons and color marks from those keys, so the screen is rebuilt
 * from storage after each change. Level access compares against levelended, so Load must run
 * before LoadLevel or UpdateStars.
 */
using UnityEngine;
using UnityEngine.UI;

public class BB_menu : MonoBehaviour 
{
public Sprite[] Stars;
public Sprite Locked;
public Sprite Open;

public Image[] Bars;
int BarsTotal = 8;
/// <summary>
/// Price of the next upgrade, indexed by how many are already bought: at level 2 with 4000 money, a
/// purchase costs 3500, leaves 500 and stores level 3.
/// </summary>
int[] UpgradeCosts = new int[]{1500, 2500, 3500, 5000, 7000, 9500, 12500, 16500, 21000};

public GameObject[] UI_Locations;
public GameObject[] UI_Bridges;
public GameObject[] UI_Levels;
public GameObject[] UI_BridgeCost;

int ChosenLocation;
int ChosenBridge;
int ChosenLevel;

/// <summary>
/// Highest finished level for the current difficulty, -1 when none; filled only by Load.
/// </summary>
public int levelended;

int i;

//параметры зацикленного списка
int MaxBridges;
int MaxLevels;

public int money;
public int diff;

public Text[] UpgradeCostText;

public GameObject MoneyText;

public GameObject BridgePanel; //Панель выбора моста (кран выше,камера дальше)
public GameObject LevelsPanel; //Панель выбора уровня (кран ниже, камера ближе)

const int ColorCost = 750;

public GameObject[] ButtonBuyUpgrades;

public GameObject[] UpgradeCostIcon;

public GameObject LoadingAdsPanel;

public GameObject RewardPrefab;

public GameObject[] ButtonBuyColor;
public RectTransform[] ColorMarks;

public Text moneyText;
	void Start () 
	{
		UpdateVehiclesShop();
		UpdateVehiclesColor ();

		money = PlayerPrefs.GetInt ("Score", 0);
	
	}
	
	void Update () 
	{
		moneyText.text = money.ToString ();
		MoneyText.GetComponent<Text>().text = money.ToString ();
	}

	public void BTN_ColorizeWhite(Image img)
	{
		img.color=Color.white;
	}
	public void BTN_ColorizeGrey(Image img)
	{
		img.color=Color.grey;
	}
	
	public void Save()
	{
		// Only sets the key; unlike SavePlayerData, nothing here calls PlayerPrefs.Save.
		PlayerPrefs.SetInt ("Score", money);

	}
	
	public void AddMoney()
	{

		money += 100000;
		Save ();

	}
	
	public void BTN_TryToBuyUpgrade(int id)
	{
		//проверяем, сколько купили
		int upgrade_level=PlayerPrefs.GetInt("upgradeid=" + id,0);
		
		// If either check fails nothing is bought, but the refresh, save and event call below
		// still run.
		if(upgrade_level < UpgradeCosts.Length && money >= UpgradeCosts[upgrade_level])
		{
			PlayerPrefs.SetInt("upgradeid=" + id, upgrade_level+1);
			money -= UpgradeCosts[upgrade_level];
			GBNHZshow.Instance.Show("shop"); 
		}
		
		UpdateVehiclesShop();
		UpdateVehiclesColor ();
		Save ();

		LANRIDORFlurry.Instance.pSetEventStr ("Upgrade");

	}

	void UpdateVehiclesColor()
	{
		for(int i=0;i<ButtonBuyColor.Length;i++)
		{
			if(PlayerPrefs.HasKey("ColorBought_id=" + i))
			{
				ButtonBuyColor[i].SetActive(false);
			}
		}

		for(int i=0;i<ColorMarks.Length;i++)
		{
			// Color buttons come in groups of four per vehicle, so vehicle 1 with color 2 selected
			// puts its mark under button 6's parent.
			ColorMarks[i].SetParent(ButtonBuyColor[i*4+PlayerPrefs.GetInt("selectedcolor_vehicle_id=" + i, 0)].GetComponent<RectTransform>().parent);
			ColorMarks[i].anchoredPosition = Vector3.zero;
		}

		ColorizeVehicle[] veh = (ColorizeVehicle[]) Object.FindObjectsOfType(typeof(ColorizeVehicle));

		foreach(ColorizeVehicle a in veh)
		{
			a.SetColors();
		}
	}
	public void BTN_SelectColor(int index)
	{
		// Index 7 selects color 3 of vehicle 1; whether that color was bought is not checked here.
		int vehicle_id=index/4;

		PlayerPrefs.SetInt("selectedcolor_vehicle_id=" + vehicle_id,index%4);

		UpdateVehiclesColor();
	}
	
	public void BTN_BuyColor(int index)
	{
		if(money>=ColorCost)
		{
			money-=ColorCost;
			PlayerPrefs.SetInt("ColorBought_id=" + index,1);
			Save();
		}

		UpdateVehiclesColor();
	}

	void UpdateVehiclesShop()
	{
		for(int i=0;i<Bars.Length;i++)
		{
			int upgrade_level=PlayerPrefs.GetInt("upgradeid=" + i, 0);
			// Four upgrades bought fill half a bar; at eight or more the cost icon is hidden
			// instead of showing a price.
			Bars[i].fillAmount=(float)upgrade_level/BarsTotal;
			if(upgrade_level<BarsTotal)
			{
				UpgradeCostText[i].text=UpgradeCosts[upgrade_level].ToString();
			}
			else UpgradeCostIcon[i].SetActive(false);
		}
	}

	public void Load()
	{


		levelended = PlayerPrefs.GetInt("LevelEnded"+diff, -1);

		UpdateStars(5);
	}
	
	public static void SavePlayerData(PlayerData playerInfo)
	{
		for(int i=0;i<playerInfo.LocationsCount;i++)
		{
			PlayerPrefs.SetInt("LevelCurrent"+i, playerInfo.LevelsCurrent[i]);
			PlayerPrefs.SetInt("LevelEnded"+i, playerInfo.LevelsEnded[i]);
			PlayerPrefs.SetInt("LevelsCount"+i, playerInfo.LevelsCount[i]);
		}
		PlayerPrefs.SetInt("Score", playerInfo.Score);
		PlayerPrefs.SetInt("Location", playerInfo.Location);
		PlayerPrefs.SetInt("LocationsCount", playerInfo.LocationsCount);
		
		PlayerPrefs.Save();
	}
	
	public void LoadLevel(int levelID)
	{
		
		// With levelended at -1 only level 0 opens; each finished level makes one more level
		// playable.
		if (levelID <= levelended + 1)
		{

			PlayerPrefs.SetInt("ChosenLevel", levelID);
			LANRIDORFlurry.Instance.pSetEventKeyVal("StartLvl_" + levelID.ToString(), "Diff" + diff.ToString());
			Application.LoadLevel(1);
		}
	}

	public void SetDiff(int i)
	{
		PlayerPrefs.SetInt("Diff",i);
		diff=i;
	}

	void UpdateStars(int n)
	{
		int tries = 0;
		for (int i = 0; i < n; i++)
		{
			// Levels past the next playable one show the locked sprite with no stars or text; the
			// next playable one shows Stars[0].
			if(i > levelended + 1)
			{
				UI_Levels[i].transform.FindChild("Image").GetComponent<Image>().enabled = false;
				UI_Levels[i].transform.FindChild("Text").gameObject.SetActive(false);
				UI_Levels[i].GetComponent<Image>().sprite=Locked;
			}
			else if(i == levelended + 1)
			{
				UI_Levels[i].transform.FindChild("Image").GetComponent<Image>().enabled = true;
				UI_Levels[i].transform.FindChild("Image").GetComponent<Image>().sprite = Stars[0];
				UI_Levels[i].transform.FindChild("Text").gameObject.SetActive(true);
				UI_Levels[i].GetComponent<Image>().sprite=Open;
			}
			else
			{
				UI_Levels[i].transform.FindChild("Image").GetComponent<Image>().enabled = true;
				tries = 0;

				// Plain concatenation, so level 2 at difficulty 1 reads key "lvl21".
				string str="lvl" + i + diff;

				if (PlayerPrefs.HasKey(str))
				{	
					tries = PlayerPrefs.GetInt(str);  

				}

				// Values outside 0 to 3 leave whatever star sprite the image already had.
				if(tries >= 0 && tries < 4)
				{
					UI_Levels[i].transform.FindChild("Image").GetComponent<Image>().sprite = Stars[tries];
				}
				UI_Levels[i].transform.FindChild("Text").gameObject.SetActive(true);
				UI_Levels[i].GetComponent<Image>().sprite=Open;
			}
		}
	}
}
