/*
 * Opens a store page from a button, either this app's own listing or, when isMoreGames is set, a
 * developer page picked from the company name configured for the build. The more-games branch
 * checks the name against a fixed chain of values, and a name matching none of them opens nothing.
 */
using System;
using UnityEngine;

public class BtnUrl : MonoBehaviour
{
	public bool isMoreGames;

	public void OpenGameURL()
	{
		// The app listing uses the market: scheme with the bundle identifier, which Google Play
		// handles, except for one company name that gets an Amazon Appstore listing instead.
		if (!this.isMoreGames)
		{
			// Here the company name is compared as set, spaces included, while every more-games
			// check strips spaces first, so a name written with spaces can match there but not
			// here.
			if (Application.companyName != "ValnoNix")
			{
				Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
			}
			else
			{
				Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
			}
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "ValnoNix")
		{
			// Spaces are removed from the company name before each comparison, so the match does
			// not depend on spacing in the configured name.
			Application.OpenURL("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Amazing%203D%20Games&node=2350149011");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "FensaZo")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=FensaZo");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "TalneDex")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=TalneDex");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "DalbeVex")
		{
			// The developer id opened here differs from the matched company name, and several
			// later branches do the same.
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Trigger%20Team");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "LANRIDOR")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=LANRIDOR,+Llc");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "DorsaTix")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=DorsaTix");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "TalneLor")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=TalneLor");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "ZendeVex")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ZendeVex");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "BribeRio" || Application.companyName.Replace(" ", string.Empty) == "ValdaBex")
		{
			// Two company names lead to this same developer page.
			Application.OpenURL("https://play.google.com/store/apps/developer?id=BribeRio");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "NorroTec")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=NorroTec");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "ValdaTix")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Cartoon+World+Games");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "FenviVo")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Big%20Mad%20Games");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "GalnoNor")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Pixel%20Island");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "TorsaVia")
		{
			// This branch and the next one use a different developer-page form from the rest of
			// the chain.
			Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_PLACEHOLDER_1");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "BranoTor")
		{
			Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_PLACEHOLDER_2");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "IxdaLix")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Fair+Casino+Games");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "IxsaRo")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Wild%20Animals%20Life");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "CalroLor")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Go%20Reality");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "MelleTo")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Life%20Sim%20Games");
		}
		else if (Application.companyName.Replace(" ", string.Empty) == "TorroVik")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=TorroVik");
		}
	}
}
