using UnityEngine;

public class ChooseText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs on every enable so the label picks up a Diff change made while it was hidden. A missing
	/// key counts as 0, and any nonzero value shows "Hard".
	/// </summary>
	void OnEnable()
	{
		if(PlayerPrefs.GetInt("Diff", 0)==0)
		{
			GetComponent<UnityEngine.UI.Text>().text="Simple";
		}
		else
		{
			GetComponent<UnityEngine.UI.Text>().text="Hard";
		}
	}
}
