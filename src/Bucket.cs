/*
 * Tracks whether this object is inside a trigger tagged "DiggingPlace" and, on every physics step
 * it stays there, asks the parent Main component to dig with this object.
 */
using UnityEngine;
public class Bucket : MonoBehaviour 
{
	public bool in_place = false;
	public GameObject ground_model;
	public GameObject bricks_model;

	// Update is called once per frame
	void Update () 
	{
	
	}
	public void OnTriggerEnter(Collider coll)
	{
		if (coll.tag == "DiggingPlace") 
		{
			in_place = true;
		}
	}
	public void OnTriggerStay(Collider coll)
	{
		if (coll.tag == "DiggingPlace") 
		{
			GetComponentInParent<Main>().Dig(gameObject);
		}
	}
	public void OnTriggerExit(Collider coll)
	{
		if (coll.tag == "DiggingPlace") 
		{
			in_place = false;
		}
	}
}
