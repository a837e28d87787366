using UnityEngine;

public class BB_TrosScaler : MonoBehaviour
{

public GameObject Hook;
public float multiplier = 0.25f;

// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Sets the rope's z scale to 0.25 times the height gap above the hook, so a gap of 20
        // gives a scale of 5. If the hook is higher than this object, the scale goes negative.
        this.transform.localScale = new Vector3(1, 1, multiplier * (this.transform.position.y - Hook.transform.position.y));
	}
}
