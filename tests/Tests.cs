/*
 * xUnit tests drive the scene built by Program.Load with PlayerLoop frames and swipes, then read
 * the results back from the material, the overlay and the finger. xUnit builds a new instance for
 * each test, so the field initializer gives every test a fresh scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// one class: the scene is static, so the tests run one after another
public class Tests {
	Anim anim = Program.Load ();

	float Play (int frames) {
		// Frames are 0.15 s each; in the peek test one frame leaves _Act between 0.1 and 0.9, a
		// second frame reaches 1, and four more bring it back to 0.
		for (; frames > 0; frames--) PlayerLoop.Frame (0.15f);
		return anim.Material.GetFloat (Shader.PropertyToID ("_Act"));
	}

	void Swipe (float length) {
		PlayerLoop.Swipe (new Vector2 (10, 10), new Vector2 (10, 10 + length));
	}

	[Fact]
	public void UnlockShowsOnlyUnlockedTextures () {
		anim.unlock ("3");
		Assert.Equal ("texture3", anim.Material.mainTexture.name);
		anim.unlock ("1,2");
		var seen = new SortedSet<string> ();
		for (int n = 0; n < 20; n++) {
			Swipe (200);
			Play (4);
			seen.Add (anim.Material.mainTexture.name);
		}
		Assert.Equal (new[] { "texture1", "texture2" }, seen);
	}

	[Fact]
	public void MuestraShowsOverlay () {
		Assert.False (anim.Overlay.activeSelf);
		anim.muestra ();
		Assert.True (anim.Overlay.activeSelf);
	}

	[Fact]
	public void SwipePeeksOnlyFrom200px () {
		anim.unlock ("0");
		Swipe (199);
		Assert.Equal (0, Play (1));
		Swipe (200);
		Assert.InRange (Play (1), 0.1f, 0.9f);
		Assert.Equal (1, Play (1));
		Vector4 posi = anim.Material.GetVector (Shader.PropertyToID ("_Posi"));
		Assert.Equal (0.05f, posi.z);
		Assert.NotEqual (0, posi.x);
		Assert.Equal (0, Play (4));
	}

	[Fact]
	public void FingerBlinksSevenTimes () {
		for (int n = 0; n < 7; n++) {
			Assert.True (Program.finger.enabled);
			// Each pass is three 0.5 s frames: the finger is still enabled after the first and
			// hidden after the second. After seven passes, 10.5 s, its object is inactive.
			PlayerLoop.Frame (0.5f);
			Assert.True (Program.finger.enabled);
			PlayerLoop.Frame (0.5f);
			Assert.False (Program.finger.enabled);
			PlayerLoop.Frame (0.5f);
		}
		Assert.False (Program.finger.gameObject.activeSelf);
	}

	[Fact]
	public void TweenEases () {
		Tween tw = new Tween ();
		tw.Init (2);
		Time.deltaTime = 0.5f;
		// Init (2) with a 0.5 s frame gives 0.5 / 2 = 0.25.
		Assert.Equal (0.25f, tw.LinearProgress ());
		Assert.Equal (0.2929f, tw.EaseInProgress (), 4);
		Assert.Equal (0.9239f, tw.EaseOutProgress (), 4);
		// 1 + 0.75 × (3 − 1) = 2.5. In the same way, the vector at 0.25 is (0 + 1, 4 + 1, 8 − 2).
		Assert.Equal (2.5f, tw.Lerp (1, 3, 0.75f));
		Assert.Equal (new Vector3 (1, 5, 6), tw.Lerp (new Vector3 (0, 4, 8), new Vector3 (4, 8, 0), 0.25f));
	}
}
