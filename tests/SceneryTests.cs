/*
 * Checks scripts that show, hide, link or draw. Each test wires one script onto bare objects and
 * runs frames or calls its button method. It then reads object states, the URLs recorded by
 * Engine, or the chain of rendered frames walked back from the last.
 */
using UnityEngine;
using Xunit;

/// <summary>Built bridges, links, rating, loading caption, resize, show/hide and image effects.</summary>
public class SceneryTests : Scene
{
	[Fact]
	public void BuiltBridgePartsAndTheirCablesAreShownByTheirStars()
	{
		// ChosenLevel 1 is read against bridge 0.
		PlayerPrefs.SetInt("ChosenLevel", 1);
		int[] stars = { 3, 0, 3, 0, 3 };
		string[] names = new string[6];
		GameObject[] parts = new GameObject[6], cables = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Parts 0-2 are bridge 0 and parts 3-5 are bridge 1, as BridgeLengths 3 and 6 set;
			// part 5 gets no stars key.
			names[i] = "LevelStars0_" + i / 3 + "_" + i % 3;
			if (i < 5) PlayerPrefs.SetInt(names[i], stars[i]);
			parts[i] = Make("Part" + i);
			(cables[i] = Make("Cable" + i)).SetActive(false);
		}
		parts[0].SetActive(false);
		BB_BridgeDisabler disabler = Make("Bridges").AddComponent<BB_BridgeDisabler>();
		disabler.BridgeParts = parts;
		disabler.BridgeNames = names;
		disabler.BridgeLengths = new[] { 3, 6 };
		BB_CabelsEnabler enabler = disabler.gameObject.AddComponent<BB_CabelsEnabler>();
		enabler.Cabels = cables;
		enabler.BridgePartsReqsForCabels = names;
		enabler.BridgePartsGO = parts;
		// The first four frames change nothing; by ten frames the parts are set.
		Run(0.08f);
		Assert.Equal(new[] { false, true, true, true, true, true }, System.Array.ConvertAll(parts, p => p.activeSelf));
		Run(0.12f);
		// Bridge 0 is played at level 1: its later part is hidden, bridge 1 keeps its stars.
		Assert.Equal(new[] { true, true, false, false, true, true }, System.Array.ConvertAll(parts, p => p.activeSelf));
		// Cables 0 and 4 show because their parts have 3 stars and are shown. Part 2 also has 3
		// stars but is hidden, and its cable stays off.
		Assert.Equal(new[] { true, false, false, false, true, false }, System.Array.ConvertAll(cables, c => c.activeSelf));
	}

	[Fact]
	public void LinksOpenTheStoreOrDeveloperPageOfTheCompany()
	{
		// The link follows companyName. One name gets the market link and another the Amazon
		// store. With isMoreGames, a name gets the developer page with its space removed, while
		// the first name opens nothing, since only four URLs are recorded.
		Application.bundleIdentifier = "com.example.crane";
		BtnUrl store = Make("Store").AddComponent<BtnUrl>();
		Application.companyName = "Acme";
		store.OpenGameURL();
		Application.companyName = "ValnoNix";
		store.OpenGameURL();
		store.isMoreGames = true;
		Application.companyName = "Fensa Zo";
		store.OpenGameURL();
		Application.companyName = "Acme";
		store.OpenGameURL();
		store.gameObject.AddComponent<ButtonYouTube>().OpenUrlYouTube();
		Assert.Equal(new[] { "market://details?id=com.example.crane", "http://www.amazon.com/gp/mas/dl/android?p=com.example.crane",
			"https://play.google.com/store/apps/developer?id=FensaZo", "https://www.youtube.com/channel/CHANNEL_ID_PLACEHOLDER?sub_confirmation=1" }, Engine.Urls);
	}

	[Fact]
	public void RatingLightsStarsAndSendsLowRatingsToMail()
	{
		Application.companyName = "Lanridor";
		Application.productName = "Crane";
		Application.bundleIdentifier = "com.example.crane";
		RateAs rate = Make("Rate").AddComponent<RateAs>();
		rate.starsOn = new GameObject[5];
		rate.starsOff = new GameObject[5];
		for (int i = 0; i < 5; i++) (rate.starsOn[i] = Make("On")).SetActive(false);
		for (int i = 0; i < 5; i++) rate.starsOff[i] = Make("Off");
		Run(0.02f);
		// A rating of 2 lights the first two stars and dims the rest. The recorded URLs are a mail
		// whose body gives the rating 2, then the store page.
		rate.RateAsButton(2);
		Assert.Equal(new[] { true, true, false, false, false }, System.Array.ConvertAll(rate.starsOn, s => s.activeSelf));
		Assert.Equal(new[] { false, false, true, true, true }, System.Array.ConvertAll(rate.starsOff, s => s.activeSelf));
		rate.RateAsButton(5);
		Assert.Equal(new[] { "mailto:feedback.h@mail.example?subject=Crane&body=I rate this game at 2", "market://details?id=com.example.crane" }, Engine.Urls);
		// Disabling turns every star off.
		rate.enabled = false;
		Assert.DoesNotContain(rate.starsOn, s => s.activeSelf);
		Assert.All(rate.starsOff, s => Assert.True(s.activeSelf));
	}

	[Fact]
	public void LoadingCaptionMovesOnInUnscaledTime()
	{
		// With timeScale 0, the caption still advances every second 0.3 s frame and wraps back to
		// "a".
		Time.timeScale = 0;
		UnityEngine.UI.Text text = Make("Loading").AddComponent<UnityEngine.UI.Text>();
		LoadingAnim anim = text.gameObject.AddComponent<LoadingAnim>();
		anim.texts = new[] { "a", "b", "c" };
		string shown = "";
		for (int i = 0; i < 8; i++)
		{
			Engine.Frame(0.3f);
			shown += text.text;
		}
		Assert.Equal("aabbccaa", shown);
	}

	[Fact]
	public void ResizerScalesButtonsByTheScreensAspect()
	{
		// On the first frame at 1920x1080 the button's x goes from 30 to 40. A later screen change
		// leaves it there until U is pressed, which rescales it to 28.125.
		Screen.width = 1920;
		Screen.height = 1080;
		Resizer resizer = Make("Resizer").AddComponent<Resizer>();
		resizer.btn = new[] { Make("Button", null, new Vector3(30, 5, 0)) };
		Run(0.02f);
		Near(new Vector3(40, 5, 0), resizer.btn[0].transform.position);
		Screen.width = 1280;
		Screen.height = 1024;
		Run(0.02f);
		Near(new Vector3(40, 5, 0), resizer.btn[0].transform.position);
		Engine.PressKey(KeyCode.U);
		Run(0.02f);
		Near(new Vector3(28.125f, 5, 0), resizer.btn[0].transform.position);
	}

	[Fact]
	public void ButtonsShowWhileAnyMenuIsOpen()
	{
		ShowHide showHide = Make("ShowHide").AddComponent<ShowHide>();
		// The null entry is skipped; the buttons show while either menu is active and hide once
		// none is.
		showHide.menu = new[] { null, Make("Menu1"), Make("Menu2") };
		showHide.btn1 = Make("Button1");
		showHide.btn2 = Make("Button2");
		showHide.menu[1].SetActive(false);
		Run(0.02f);
		Assert.True(showHide.btn1.activeSelf && showHide.btn2.activeSelf);
		showHide.menu[2].SetActive(false);
		Run(0.02f);
		Assert.False(showHide.btn1.activeSelf || showHide.btn2.activeSelf);
	}

	[Fact]
	public void ImageEffectsDrawTheFrameThroughTheirMaterials()
	{
		GameObject camera = Make("Camera");
		Shader sepia = new Shader(), twirl = new Shader(), vortex = new Shader();
		camera.AddComponent<SepiaToneEffect>().shader = sepia;
		camera.AddComponent<TwirlEffect>().shader = twirl;
		camera.AddComponent<VortexEffect>().shader = vortex;
		Run(0.02f);
		RenderTexture frame = Engine.Rendered;
		// Walking back: vortex drew last, then twirl, then sepia, the order they were added. Twirl
		// and vortex use angle 50, centre 0.5 and radius 0.3 and 0.4, and sepia drew from the
		// source frame.
		foreach (Shader shader in new[] { vortex, twirl, sepia })
		{
			Assert.Same(shader, frame.drawnWith.shader);
			if (shader != sepia)
			{
				Assert.Equal(50f, frame.drawnWith.properties["_Angle"]);
				Assert.Equal(new Vector2(0.5f, 0.5f), frame.drawnWith.properties["_Center"]);
				Assert.Equal(shader == twirl ? new Vector2(0.3f, 0.3f) : new Vector2(0.4f, 0.4f), frame.drawnWith.properties["_Radius"]);
			}
			frame = frame.drawnFrom;
		}
		Assert.Null(frame.drawnFrom);
	}
}
