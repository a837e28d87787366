/*
 * Runs a building crane from UI calls: the Set methods store their argument in a state field, and
 * Update applies the matching motion every frame while that field is nonzero, so it must be set
 * back to 0 to stop. The platform and hook base turn only inside angle windows measured from their
 * starting angles. The rope's length is its Y scale, kept between two limits.
 */
using UnityEngine;
using UnityEngine.UI;
public class BuildingCraneControl : MonoBehaviour {

	[Header("Элементы крана")]
	public GameObject baseCrane;
	public GameObject platformCrane;
	public GameObject hook;
	public GameObject hookBase;
	public GameObject hookRope;
	//Границы движения 
	[Header("Границы движения")]
	public GameObject[] baseMoves;
	public GameObject[] hookMoves;
	public GameObject[] BaseRoot;

	[Header("Параметры движения")]
	// Параметры перемещения
	public float speedRotBase;
	public float speedMoveBase;
	public float speedMoveHook;
	public float SpeedRotHook;
	public float minRopeScale;
	public float maxRopeScale;
	// Параметры фактического положения
	//основание перемещения 
	public float moveh = 0;
	public float rotateb = 0;
	public int rotatebh = 0;
	public int rotateh = 0;
	public float rotatec = 0;
	public int movehfb = -1;
	public int minangle;
	public int maxangle;
	public int minanglea;
	public int maxanglea;
	public float currentangle;
	public float currentanglea;
	public Vector3 startRot;
	public Vector3 startRota;
	public Vector3 currentRot;
	// Use this for initialization
	void Start () 
	{
		// Reference angles for the range checks, so the limits are relative to the pose the
		// objects have when play begins.
		startRot=platformCrane.transform.localEulerAngles;
		startRota=hookBase.transform.localEulerAngles;

	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(moveh!=0)
		{
			MoveHookRope(moveh);
		}

		if(rotateb!=0)
		{
			RotateBase(rotateb);
		}
		if(rotatebh!=0)
		{
			RotateHookBase(rotatebh);
		}
		if(rotateh!=0)
		{
			RotateHook(rotateh);
		}
		if(rotatec!=0)
		{
			RotateCrane(rotatec);
		}
	}
	public void SetHook(int on)
	{
		moveh=on;
	}
	public void SetBase(int on)
	{
		rotateb=on;
	}
	public void SetHookBase(int on)
	{
		rotatebh=on;
	}
	public void SetHookR(int on)
	{
		rotateh=on;
	}
	public void SetCrane(int on)
	{
		rotatec=on;
	}
	public void MoveBase(int i)
	{
		baseCrane.transform.position=Vector3.MoveTowards(baseCrane.transform.position,baseMoves[i].transform.position,
		                                                 Time.deltaTime*speedMoveBase);
	}
	public void RotateBases(int i)
	{
		//очередной поворот				
		Quaternion rotationt = Quaternion.LookRotation (BaseRoot [i].transform.position);
		// LookRotation treats the marker's world position as a direction from the world origin;
		// the blend starts from the base's rotation, not the platform's.
		platformCrane.transform.rotation = Quaternion.Lerp (baseCrane.transform.rotation, rotationt, 
		                                                    speedRotBase * Time.deltaTime);
	}
	public void RotateBase(float i)
	{
		baseCrane.transform.localEulerAngles+=new Vector3(0,speedRotBase*Time.deltaTime*i,0);
	}
	public void RotateCrane(float i)
	{
		// The angle is the length of the difference of the Euler vectors, so it is never negative;
		// from a start of (0,0,0), a pitch read back as 350 with maxangle 30 becomes 350 - 360 =
		// -10.
		currentangle=(startRot-platformCrane.transform.localEulerAngles).magnitude;
		currentRot=platformCrane.transform.localEulerAngles;
		if(currentangle>maxangle)
		{
			currentangle-=360;
		}
		else if(currentangle<minangle)
		{
			currentangle+=360;
		}
		if(i<0)
		{
			// With i negative the step term is positive, so turning stops once the angle is within
			// one frame's step of minangle; the positive branch mirrors this at maxangle.
			if(currentangle>minangle-speedRotBase*Time.deltaTime*i)
			{
				platformCrane.transform.Rotate(speedRotBase*Time.deltaTime*i,0,0);
			}
		}
		else
		{
			if(currentangle<maxangle-speedRotBase*Time.deltaTime*i)
			{
				platformCrane.transform.Rotate(speedRotBase*Time.deltaTime*i,0,0);
			}
		}
	}
	public void RotateHook(int i)
	{
		hook.transform.Rotate(0,0,SpeedRotHook*Time.deltaTime*i);
	}
	public void RotateHookBase(int i)
	{
		// Same wrapping as RotateCrane, on the hook base's angles and its own limits, turning
		// about the local Y axis at speedRotBase.
		currentanglea=(startRota-hookBase.transform.localEulerAngles).magnitude;
		if(currentanglea>maxanglea)
		{
			currentanglea-=360;
		}
		else if(currentanglea<minanglea)
		{
			currentanglea+=360;
		}
		if(i<0)
		{
			if(currentanglea>minanglea-speedRotBase*Time.deltaTime*i)
			{
					hookBase.transform.Rotate(0,speedRotBase*Time.deltaTime*i,0);
			}
		}
		else
		{
			if(currentanglea<maxanglea-speedRotBase*Time.deltaTime*i)
			{
				hookBase.transform.Rotate(0,speedRotBase*Time.deltaTime*i,0);
			}
		}

	}
	public void MoveHookRope(float i)
	{
		if(i<0)
		{
			// Shortening is allowed only while a full step stays at or above minRopeScale; X and Z
			// scale are reset to 1 on every change.
			if(hookRope.transform.localScale.y>=minRopeScale+speedMoveHook*Time.deltaTime)
			{
				hookRope.transform.localScale=new Vector3(1,
				                                          hookRope.transform.localScale.y+
				                                          Time.deltaTime*speedMoveHook*i,1);
			}
		}
		else
		{
			if(hookRope.transform.localScale.y<maxRopeScale-speedMoveHook*Time.deltaTime)
			{
				hookRope.transform.localScale=new Vector3(1,
				                                          hookRope.transform.localScale.y+
				                                          Time.deltaTime*speedMoveHook*i,1);
			}
		}
	}
}
