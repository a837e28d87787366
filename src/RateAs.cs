/*
 * Handles a five-star rating prompt: a press lights the first n stars, then a low rating opens an
 * email to a feedback address chosen by company name and a high rating opens the store listing.
 * The stars go back to all off when the object is disabled.
 */
using System;
using UnityEngine;

public class RateAs : MonoBehaviour
{
	public GameObject[] starsOn;

	public GameObject[] starsOff;

	private string email = "feedback.h@mail.example";

	private void OnDisable()
	{
		// Both star arrays need at least 5 entries.
		for (int i = 0; i < 5; i++)
		{
			this.starsOn[i].SetActive(false);
			this.starsOff[i].SetActive(true);
		}
	}

	private void Awake()
	{
		this.email = this.GetEmail();
	}

	private string GetEmail()
	{
		// The name is lowercased and trimmed, so case and outer spaces do not matter; an unknown
		// name gives an empty address.
		switch (Application.companyName.ToLower().Trim())
		{
		case "dorsatix":
			return "feedback.a@mail.example";
		case "talnedex":
			return "feedback.b@mail.example";
		case "talnelor":
			return "feedback.c@mail.example";
		case "dalbevex":
			return "feedback.d@mail.example";
		case "fensazo":
			return "feedback.e@mail.example";
		case "zendevex":
			return "feedback.f@mail.example";
		case "briberio":
			return "feedback.g@mail.example";
		case "lanridor":
			return "feedback.h@mail.example";
		case "norrotec":
			return "feedback.i@mail.example";
		case "fenvivo":
			return "feedback.j@mail.example";
		case "valdatix":
			return "feedback.k@mail.example";
		case "galnonor":
			return "feedback.l@mail.example";
		case "torsavia":
			return "feedback.m@mail.example";
		case "branotor":
			return "feedback.n@mail.example";
		case "ixsaro":
			return "feedback.o@mail.example";
		case "melleto":
			return "feedback.p@mail.example";
		case "calrolor":
			return "feedback.q@mail.example";
		}
		return string.Empty;
	}

	public void RateAsButton(int n)
	{
		for (int i = 0; i < n; i++)
		{
			this.starsOn[i].SetActive(true);
			this.starsOff[i].SetActive(false);
		}
		for (int j = n; j < 5; j++)
		{
			this.starsOn[j].SetActive(false);
			this.starsOff[j].SetActive(true);
		}
		if (Application.companyName != "ValnoNix")
		{
			// Ratings below 4 go to email and 4 or 5 go to the store; for example, n = 2 lights
			// stars 0 and 1 and opens mail. One company name skips this and always opens an Amazon
			// Appstore listing.
			if (n < 4)
			{
				Application.OpenURL("mailto:" + this.GetEmail() + "?subject=" + Application.productName + "&body=I rate this game at " + n.ToString());
			}
			else
			{
				Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
			}
		}
		else
		{
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
		}
	}
}
