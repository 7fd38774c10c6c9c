/*
 * Checks what selecting a country and the camera controls do: the coins spent per country, the
 * facts, flag and materials shown, and the mount and camera positions after pan, zoom and touch
 * input. Camera moves run over frames, so tests call MapScreen.Frames before reading positions,
 * and the controls stay off until a flight ends.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CountryTests
{
	static Vector3 Mount { get { return Game.Tagged ("mainScreenMount").transform.position; } }

	[Fact]
	public void SelectingACountryShowsItsFactsAndFlagAndFliesTheCameraToIt ()
	{
		BoardManager boardManager = Game.Open ();

		Game.Select ("JP");

		Assert.Equal (48f, Game.Coins);
		Assert.Equal ("Japan", Game.Text ("countryName"));
		Assert.Equal ("Tokyo", Game.Text ("capital"));
		Assert.Equal ("125836021", Game.Text ("population"));
		Assert.Equal ("377970 km", Game.Text ("surfaceArea"));
		Assert.Equal ("84.62", Game.Text ("lifeExpectancy"));
		Image flag = Camera.main.GetComponent<MenuCameraMove> ().flagMount.transform.GetChild (0).GetComponent<Image> ();
		Assert.True (flag.gameObject.activeSelf);
		Assert.Equal ("jp", flag.sprite.texture.name);
		Assert.Equal ("InActive", Game.Find<MeshRenderer> ("map", "US").materials [0].name);
		Assert.Equal ("Active", Game.Find<MeshRenderer> ("map", "JP").materials [0].name);
		// Controls stay off while the camera flies; after 12 frames it sits 30 units in front of
		// Japan and they are back on.
		Assert.False (Game.ControlsEnabled ());

		MapScreen.Frames (12);

		Vector3 japan = Game.Tagged ("map").transform.FindChild ("JP").position;
		Assert.True (Camera.main.transform.position == new Vector3 (japan.x, japan.y, japan.z - 30f));
		Assert.True (Game.ControlsEnabled ());
	}

	[Fact]
	public void OnlyCountriesThatAreNotFreeCostCoinsAndAVisitCountsOnce ()
	{
		Game.Open ();

		Game.Select ("AE");
		// AE is free, while each BR selection costs two (50 to 48 to 46). BR is still listed once,
		// but countriesExplored counts all three selections.
		Assert.Equal (50f, Game.Coins);
		Game.Select ("BR");
		Game.Select ("BR");
		Assert.Equal (46f, Game.Coins);
		Assert.Equal (new[] { "AE", "BR" }, BoardManager.getPlayerData ().countriesVisited);
		Assert.Equal (3f, BoardManager.getPlayerData ().countriesExplored);

		// One coin cannot pay for CA: the buy panel opens, Brazil stays shown and CA stays
		// unvisited.
		Game.Coins = 1;
		Game.Select ("CA");

		Assert.True (Game.BuyPanel.activeSelf);
		Assert.Equal ("Brazil", Game.Text ("countryName"));
		Assert.DoesNotContain ("CA", BoardManager.getPlayerData ().countriesVisited);
	}

	[Fact]
	public void PanAndZoomButtonsMoveTheMountWithinLimitsAndResetBringsItBack ()
	{
		Game.Open ();
		Vector3 original = Mount;

		Game.Click ("actionButtons", "btnLeft");
		Game.Click ("actionButtons", "btnZoomIn");
		MapScreen.Frames (1);

		// btnLeft moves x by Nav.inc and btnZoomIn moves z by 1; after a frame the camera matches
		// the mount.
		Assert.True (Mount == original + new Vector3 (Nav.inc, 0f, 1f));
		Assert.True (Camera.main.transform.position == Mount);

		// Both corners are limits: there the three named buttons leave the mount unmoved.
		Game.Tagged ("mainScreenMount").transform.position = new Vector3 (531f, 221f, -4f);
		foreach (string button in new[] { "btnLeft", "btnDown", "btnZoomIn" })
			Game.Click ("actionButtons", button);
		Assert.True (Mount == new Vector3 (531f, 221f, -4f));
		Game.Tagged ("mainScreenMount").transform.position = new Vector3 (199f, 49f, -181f);
		foreach (string button in new[] { "btnRight", "btnUp", "btnZoomOut" })
			Game.Click ("actionButtons", button);
		Assert.True (Mount == new Vector3 (199f, 49f, -181f));

		Game.Click ("actionButtons", "btnReset");
		MapScreen.Frames (12);

		Assert.True (Mount == original);
		Assert.True (Camera.main.transform.position == original);
	}

	/// <summary>
	/// The zoom step depends on depth: -60 takes 1, -40 takes 0.5, -25 takes 0.25 and -10 takes 5.
	/// </summary>
	[Theory]
	[InlineData (-60f, 1f)]
	[InlineData (-40f, 0.5f)]
	[InlineData (-25f, 0.25f)]
	[InlineData (-10f, 5f)]
	public void ZoomingInTakesTheStepOfItsDepth (float z, float step)
	{
		Game.Open ();
		Game.Tagged ("mainScreenMount").transform.position = new Vector3 (365f, 135f, z);

		Game.Click ("actionButtons", "btnZoomIn");

		Assert.Equal (z + step, Mount.z);
	}

	[Fact]
	public void TouchPansWithOneFingerAndChangesTheFieldOfViewWithTwo ()
	{
		Game.Open ();
		Vector3 start = Camera.main.transform.position;

		// Two frames with one finger moving from x 100 to 90, a 10 px drag.
		Input.touches = new[] { new Touch { position = new Vector2 (100f, 100f) } };
		MapScreen.Frames (1);
		Input.touches = new[] { new Touch { position = new Vector2 (90f, 100f) } };
		MapScreen.Frames (1);

		// 10 px at a field of view of 60 on a 1200 px screen is one unit.
		Assert.True (Camera.main.transform.position == start + new Vector3 (1f, 0f, 0f));

		// The fingers are 100 px apart and the second moved 20 px this frame; the field of view
		// falls from 60 to 50.
		Input.touches = new[] {
			new Touch { position = new Vector2 (0f, 0f) },
			new Touch { position = new Vector2 (100f, 0f), deltaPosition = new Vector2 (20f, 0f) }
		};
		MapScreen.Frames (1);

		Assert.Equal (50f, Camera.main.fieldOfView);

		// Lifting one finger of the pinch starts a new pan: the camera does not jump.
		Vector3 pinched = Camera.main.transform.position;
		Input.touches = new[] { new Touch { position = new Vector2 (50f, 100f) } };
		MapScreen.Frames (1);

		Assert.True (Camera.main.transform.position == pinched);
	}
}
