/*
 * Drives the calendar through Program.BuildScene and Engine.PlayFrame with scripted touches. It
 * checks the opened door in GameMaster and in PlayerPrefs, the names of the objects left in the
 * scene, and the camera's size and position. Each test saves a door count before building the
 * scene and playing the first frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// What opens depends on DateTime.Today, as in luukku.
public class CalendarTests {
	static GameMaster master;

	static void Start(int opened) {
		PlayerPrefs.SetInt("avattu", opened);
		master = Program.BuildScene();
		Frame();
	}

	static void Frame(params Touch[] touches) {
		Input.touches = touches;
		Engine.PlayFrame();
	}

	static Touch Moved(float x, float y, float dx, float dy) => new() { phase = TouchPhase.Moved, position = new(x, y), deltaPosition = new(dx, dy) };

	static Touch Tap(float x, float y) => new() { phase = TouchPhase.Ended, position = new(x, y) };

	static bool Allows(int door) => DateTime.Today.Month == 12 && DateTime.Today.Day >= door;

	// Saved, and shown as GameMaster.Start shows it.
	static void AssertOpened(int opened) {
		Assert.Equal(opened, master.avattuLuukku);
		Assert.Equal(opened, PlayerPrefs.GetInt("avattu"));
		// For example, opened 3 leaves Kuva3 and Luukku4 in the scene, and opened 25 leaves only
		// Kuva24.
		string[] shown = opened < 25 ? new[] { "Kuva" + opened, "Luukku" + (opened + 1) } : new[] { "Kuva24" };
		Assert.Equal(shown, Engine.scene.Skip(2).Select(o => o.name).Order());
	}

	[Fact]
	public void StartShowsTheSavedDoorAndPicture() {
		Start(3);
		AssertOpened(3);
		Start(25);
		AssertOpened(25);
	}

	[Fact]
	public void TappingTheDoorOpensItInDecemberAndBesideItNothing() {
		Start(0);
		// Screen point 100,100 maps to about (-4.41, -8.62), outside a 2-by-2 box at the origin.
		// The screen centre 540,960 maps to the camera position.
		Frame(Tap(100, 100));
		AssertOpened(0);
		Frame(Tap(540, 960));
		AssertOpened(Allows(1) ? 1 : 0);
	}

	[Fact]
	public void TheLastTwoDoorsLeaveWhatStartWouldShow() {
		Start(23);
		Frame(Tap(540, 960));
		AssertOpened(Allows(24) ? 24 : 23);
		Frame(Tap(540, 960));
		AssertOpened(Allows(25) ? 25 : Allows(24) ? 24 : 23);
	}

	[Fact]
	public void PinchingZoomsBetween2And962() {
		Start(0);
		var camera = Camera.main;
		// The touches started at 502 and 578, which is 76 apart, and end 80 apart, and the size
		// falls from 9.62 to 7.62.
		Frame(Moved(500, 960, -2, 0), Moved(580, 960, 2, 0));
		Assert.Equal(7.62f, camera.orthographicSize, 3);
		Frame(Moved(140, 960, -200, 0), Moved(940, 960, 200, 0));
		Assert.Equal(2f, camera.orthographicSize);
		Frame(Moved(540, 960, 200, 0), Moved(541, 960, -200, 0));
		Assert.Equal(9.62f, camera.orthographicSize);
	}

	[Fact]
	public void DraggingPansAgainstTheDragUpToThePicturesEdge() {
		Start(0);
		var camera = Camera.main.transform;
		Frame(Moved(140, 960, -200, 0), Moved(940, 960, 200, 0));
		Frame(Moved(540, 960, 10, 10));
		Assert.Equal((-0.989f, -1f), (MathF.Round(camera.position.x, 3), camera.position.y));
		// The pan stops at 10.8/2 − 2·1080/1920 = 4.275 across and 19.24/2 − 2 = 7.62 up, where
		// the view's edge meets the picture's.
		Frame(Moved(540, 960, -1000, -1000));
		Assert.Equal((4.275f, 7.62f), (MathF.Round(camera.position.x, 3), MathF.Round(camera.position.y, 3)));
	}
}
