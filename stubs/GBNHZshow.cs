// Stand-in for the ad network: shows no ad. It prints each placement asked for and records it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GBNHZshow : MonoBehaviour
{
	public static GBNHZshow Instance;

	public List<string> shown = new List<string>();

	void Awake()
	{
		Instance = this;
	}

	public void Show(string placement)
	{
		Console.WriteLine("Ad: " + placement);
		shown.Add(placement);
	}
}
