// Does the engine's part: builds the scene, plays a frame a line of input, prints the scene.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static GameMaster BuildScene() {
		Engine.scene.Clear();
		// The picture is 19.24 units tall, and the camera's starting size 9.62 is half of that, so
		// a camera at the origin shows the whole picture height.
		var sprite = new Sprite { bounds = { size = new(10.8f, 19.24f, 0) } };
		var master = new GameMaster { luukut = new GameObject[25], kuvat = new GameObject[25] };
		for (int i = 0; i < 25; i++) {
			// Doors are numbered from 1 and pictures from 0, so Luukku1 sits at index 0 beside
			// Kuva0.
			master.luukut[i] = new("Luukku" + (i + 1), new luukku { luukunNro = i + 1 }, new Collider2D { size = new(2, 2) });
			master.kuvat[i] = new("Kuva" + i, new SpriteRenderer { sprite = sprite }) { tag = "Kuva" };
		}
		// Only the camera and GameMaster enter the scene here, in that order, which is why the
		// tests skip the first two objects.
		Engine.scene.Add(new("Camera", new Camera { orthographicSize = 9.62f }, new CameraZoomPinch()) { tag = "MainCamera" });
		Engine.scene.Add(new("GameMaster", master) { tag = "GameController" });
		return master;
	}

	static Touch ParseTouch(string touch) {
		var f = touch.Trim().Split(' ');
		float At(int i) => float.Parse(f[i]);
		return new Touch { phase = Enum.Parse<TouchPhase>(f[0]), position = new(At(1), At(2)), deltaPosition = new(At(3), At(4)) };
	}

	static void Main() {
		var master = BuildScene();
		// The first pass runs with an empty line, so one frame with no touches plays before any
		// input is read; end of input stops the loop.
		for (string line = ""; line != null; line = Console.ReadLine()) {
			// Touches are separated by ';', each written as phase x y dx dy; a blank line gives a
			// frame with no touches.
			Input.touches = line.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(ParseTouch).ToArray();
			Engine.PlayFrame();
			var camera = Camera.main;
			Console.WriteLine($"opened {master.avattuLuukku}: {string.Join(" ", Engine.scene.Select(o => o.name))}; size {camera.orthographicSize} at {camera.transform.position.x} {camera.transform.position.y}");
		}
	}
}
