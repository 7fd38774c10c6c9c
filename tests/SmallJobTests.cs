/*
 * Checks small behaviours through printed calls or component state: text-to-speech calls from the
 * speak buttons, scene load and quit requests from the home and exit buttons, small UI scripts, a
 * particle collision, and a purchase wrapper forwarding to its Java object. Game.Printed captures
 * what an action prints, so each assert looks for the call text inside it.
 */
using GoogleMobileAds.Android;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallJobTests
{
	const string LitePlugin = "com.telvaren.edu.lite.worldmap.CynovelTTSPlugin";

	[Fact]
	public void TheSpeakersReachTheBridgeWithTheirText ()
	{
		BoardManager boardManager = Game.Open ();

		// The printed call carries the plugin class name, then the spoken text, then ", " before
		// further arguments.
		Assert.Contains (LitePlugin + ".TTSpeak(Hello, ", Game.Printed (() => new TelvarenTTSPlugin ().Speak ("Hello")));
		// With no country selected, the country speak button asks for a selection instead.
		Assert.Contains (".TTSpeak(Please select country, ", Game.Printed (() => Game.Click ("panelAttributes", "btnSpeakCountry")));

		Game.Select ("US");

		Assert.Contains (".TTSpeak(United States, ", Game.Printed (() => Game.Click ("panelAttributes", "btnSpeakCountry")));
		Assert.Contains (LitePlugin + ".TTSpeak(Washington D.C., ", Game.Printed (() => Game.Click ("attributesPanel", "pnlcapital/btnSpeak")));
		Assert.Contains (".TTSpeak(No Data, ", Game.Printed (() => Game.Click ("attributesPanel", "pnlpopulationLivingInSlums/btnSpeak")));
		Game.Coins = 0;
		// With zero coins the same capital button speaks the coin warning instead of the capital.
		Assert.Contains (".TTSpeak(Insufficient coins!", Game.Printed (() => Game.Click ("attributesPanel", "pnlcapital/btnSpeak")));
	}

	[Fact]
	public void HomeAsksForTheFirstSceneAndExitAsksToQuit ()
	{
		Game.Open ();

		// Home asks for the scene at build index 0.
		Assert.Contains ("SceneManager.LoadScene(0)", Game.Printed (() => Game.Click ("actionButtons", "btnHome")));
		Assert.Contains ("Application.Quit", Game.Printed (() => Game.Click ("actionButtons", "btnExit")));
		Assert.Contains ("Application.Quit", Game.Printed (() => Game.Click ("pnlSettings", "btnQuit")));
	}

	[Fact]
	public void TheSmallUIScriptsDoWhatTheirNamesSay ()
	{
		Game.Open ();
		GameObject target = new GameObject ("target");
		target.AddComponent<ActiveStateToggler> ().ToggleActive ();
		Assert.False (target.activeSelf);

		Renderer renderer = target.AddComponent<Renderer> ();
		renderer.materials = new[] { (Material)Resources.Load ("TelvarenResources/Materials/Active", typeof (Material)) };
		target.AddComponent<ChangeColor> ().SetRed (0.25f);
		// SetRed sets only the red channel; the other channels stay at 1.
		Assert.Equal (new Color (0.25f, 1f, 1f, 1f), renderer.material.color);
		Light light = new GameObject ("light").AddComponent<Light> ();
		light.gameObject.AddComponent<ChangeColor> ().SetBlue (0.5f);
		Assert.Equal (new Color (1f, 1f, 0.5f, 1f), light.color);

		Text label = target.AddComponent<Text> ();
		target.AddComponent<ShowSliderValue> ().UpdateLabel (0.456f);
		// 0.456 becomes 45.6 percent and shows rounded to "46%".
		Assert.Equal ("46%", label.text);

		Image image = target.AddComponent<Image> ();
		target.AddComponent<Nav> ().onFocus ();
		// onFocus sets the image alpha to 1, and outFocus sets it to 0.
		Assert.Equal (1f, image.color.a);
		target.GetComponent<Nav> ().outFocus ();
		Assert.Equal (0f, image.color.a);

		MapScreen.Send (Camera.main.GetComponentInChildren<Particle> (), "OnParticleCollision", Game.Tagged ("quizSound"));
		// After the collision the quiz sound object is no longer found by its tag.
		Assert.Null (Game.Tagged ("quizSound"));
	}

	[Fact]
	public void ThePurchaseForwardsToItsJavaObject ()
	{
		CustomInAppPurchase purchase = new CustomInAppPurchase (new AndroidJavaObject ("store.Purchase"));

		Assert.Contains ("store.Purchase.getProductId()", Game.Printed (() => Assert.Null (purchase.ProductId)));
		// The enum value is forwarded as its integer, 2.
		Assert.Contains ("store.Purchase.recordResolution(2)", Game.Printed (() => purchase.RecordResolution ((PurchaseResolutionType)2)));
	}
}
