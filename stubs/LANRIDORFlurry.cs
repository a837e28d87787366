// Stand-in for the analytics service: sends nothing. It prints each event and records it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour
{
	public static LANRIDORFlurry Instance;

	public List<string> events = new List<string>();

	void Awake()
	{
		Instance = this;
	}

	public void pSetEventStr(string eventName)
	{
		pSetEventKeyVal(eventName, null);
	}

	public void pSetEventKeyVal(string eventName, string value)
	{
		string line = value == null ? eventName : eventName + " " + value;
		Console.WriteLine("Analytics: " + line);
		events.Add(line);
	}
}
