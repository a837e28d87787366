using UnityEngine; using UnityEngine.UI; using System.Runtime.InteropServices; using System.Collections.Generic; using System.Collections; using System.IO; using UnityStandardAssets.CrossPlatformInput; public class BB_Initializer : MonoBehaviour { public GameObject[] prefabsToInitialize; void Start () { Instantiate(prefabsToInitialize[0]); } void Update () {
} }
