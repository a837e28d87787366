using UnityEngine;

public class BB_BridgeDisabler : MonoBehaviour
{
	public string[] BridgeNames;

	public GameObject[] BridgeParts;

	public int CurrentLocation;

	private int CurrentBridge;

	private int CurrentLevel;

	private string CurrentBridgeName;

	public int[] BridgeLengths;

	private int CurBridgeLength;

	private void Start()
	{
		// GetInt returns 0 for keys that were never set.
		this.CurrentBridge = PlayerPrefs.GetInt("ChosenBridge");
		this.CurrentLevel = PlayerPrefs.GetInt("ChosenLevel");
		// Location 1, bridge 2, level 3 gives the key "LevelStars1_2_3".
		this.CurrentBridgeName = "LevelStars" + this.CurrentLocation + "_" + this.CurrentBridge + "_" + this.CurrentLevel;
		// Runs at 0.1 s. BB_CabelsEnabler checks at 0.12 s and reads the activeSelf state set
		// here, so this order matters.
		base.Invoke("Disabler", 0.1f);
	}

	private void Disabler()
	{
		// BridgeParts must be at least as long as BridgeNames.
		for (int i = 0; i < this.BridgeNames.Length; i++)
		{
			if (this.BridgeNames[i] != this.CurrentBridgeName)
			{
				if (PlayerPrefs.HasKey(this.BridgeNames[i]))
				{
					// A stored 3 shows the part and any other stored value hides it. Parts with no
					// key are left as they are.
					if (PlayerPrefs.GetInt(this.BridgeNames[i]) == 3)
					{
						this.BridgeParts[i].SetActive(true);
					}
					else
					{
						this.BridgeParts[i].SetActive(false);
					}
				}
			}
			else
			{
				// Parts after the current one are hidden, up to the end index that ClosestBridgeEnd
				// gives for the current part; the loop goes on with the part at that end.
				int end = this.ClosestBridgeEnd(i);
				i++;
				while (i < end)
				{
					Debug.Log("Disabled bridge " + i);
					this.BridgeParts[i].SetActive(false);
					i++;
				}
				i--;
			}
		}
	}

	/// <summary>
	/// Returns the first BridgeLengths entry greater than part, or the name count if none is.
	/// BridgeLengths is read as ascending end indices.
	/// </summary>
	private int ClosestBridgeEnd(int part)
	{
		for (int i = 0; i < this.BridgeLengths.Length; i++)
		{
			if (part < this.BridgeLengths[i])
			{
				Debug.Log(this.BridgeLengths[i]);
				return this.BridgeLengths[i];
			}
		}
		return this.BridgeNames.Length;
	}

	private void Update()
	{
	}
}
