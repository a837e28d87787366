using UnityEngine;

/// <summary>
/// Has no behaviour because both methods are empty.
/// </summary>
public class CameraLookDown : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
