/*
 * Reads the cross-platform input axes every frame to drive a tower crane: the boom, the tower's
 * turn, the hook's height and the crane's travel along world Z. The hook is held between heights
 * 13 and 41. A raycast pushes it upward when something on layer 13 lies above its probe point,
 * unless a layer-14 object lies below the crane's own position.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class BB_TowerCraneControls : MonoBehaviour {

public GameObject TowerBase;
public GameObject HookBase;
public GameObject Hook;

//Управление
float Vert2;
float Hor2;
float VertHook;
float Moving;

public float Offset;  //смещение крюка для детекции ниже него

bool PlacedPiece; //Проверка, что деталь уже положена

/// <summary>
/// Counts boom travel rather than reading a position: it drops by the axis value per second, so
/// from 10 a full positive input reaches the 9.3 floor after 0.7 seconds and stops the boom.
/// </summary>
public float HookBaseLimit = 10f;
float HookBaseLimit_Max = 10.4f;
float HookBaseLimit_Min = 9.3f;

// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {

	//---Вертикальное движение стрелы на активном кране---
        Vert2 = CrossPlatformInputManager.GetAxis("Vertical2");
        // Because && binds tighter than ||, these are two separate checks: positive input needs
        // the counter above 9.3, negative input needs it below 10.4.
        if (Vert2 > 0 && HookBaseLimit > HookBaseLimit_Min || 
			Vert2 < 0 && HookBaseLimit < HookBaseLimit_Max)
		{
         HookBase.transform.Translate(-Vector3.up * 
				CrossPlatformInputManager.GetAxis("Vertical2") * Time.deltaTime * 10f,Space.Self);

          HookBaseLimit -= Vert2 * Time.deltaTime;
		}

        //---Поворот башни---
        Hor2 = CrossPlatformInputManager.GetAxis("Horizontal2");
		TowerBase.transform.Rotate(Vector3.up * 
				Hor2 * Time.deltaTime * 40, Space.World);

    //---Изменение троса---
        VertHook = CrossPlatformInputManager.GetAxis("VerticalHookPosition");
        if ((VertHook > 0 && Hook.transform.position.y < 41) || (VertHook < 0 && Hook.transform.position.y > 13))
           {
            Hook.transform.Translate(Vector3.up * VertHook * Time.deltaTime * 10f, Space.World);
           }


            RaycastHit[] hitsMin = Physics.RaycastAll(Hook.transform.position - Vector3.up * Offset, Vector3.up, 100);
            RaycastHit[] hitsMax = Physics.RaycastAll(this.transform.position, Vector3.down, 100);

            // Reset each frame, so a layer-14 hit under the crane only blocks lifting for this
            // frame; layer 14 is the layer the mission manager gives its current target.
            PlacedPiece = false;
            for (int i = 0; i < hitsMax.Length; i++)
                {
                if (hitsMax[i].collider.gameObject.layer == 14)
                    { PlacedPiece = true; }
                }

            for (int i = 0; i < hitsMin.Length; i++)
                {
                // The lift is applied once per layer-13 hit, so two such colliders above the probe
                // point raise the hook twice as fast.
                if (hitsMin[i].collider.gameObject.layer == 13 && !PlacedPiece)
                    {
                    Hook.transform.Translate(Vector3.up * 10f * Time.deltaTime, Space.World);

                    }
                }

        //Ограничиваем движение крюка
        if (Hook.transform.position.y > 41)
               {Hook.transform.position = new Vector3(Hook.transform.position.x,41,Hook.transform.position.z);}

        if (Hook.transform.position.y < 13)
               {Hook.transform.position = new Vector3(Hook.transform.position.x,13,Hook.transform.position.z);}


    //---Движение крана---
        Moving = CrossPlatformInputManager.GetAxis("Moving");
        // The range is checked before the step, so one frame's move can carry the crane slightly
        // past 385 or 416.
        if ((Moving > 0 && this.transform.position.z < 416) || (Moving < 0 && this.transform.position.z > 385))
           {
            this.transform.Translate(Vector3.forward * Moving * Time.deltaTime * 10f, Space.World);
           }

}
}
