// The start: does the host's part. It builds the scene that Unity would load and plays it from typed lines.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Program {
	static Anim anim;
	public static Image finger;
	static float played;

	public static Anim Load () {
		// GameObject constructors add themselves to PlayerLoop.scene, so clearing it first lets
		// each Load, one per test, start from an empty scene.
		PlayerLoop.scene.Clear ();
		anim = new GameObject ("Anim").AddComponent<Anim> ();
		anim.Overlay = new GameObject ("Overlay");
		anim.Overlay.SetActive (false);
		anim.Material = new Material ();
		anim.Textures = new Texture[4];
		for (int n = 0; n < 4; n++) {
			anim.Textures[n] = new Texture { name = "texture" + n };
		}
		GameObject control = new GameObject ("Control");
		control.AddComponent<NonDrawingGraphic> ();
		control.AddComponent<Control> ().anim = anim;
		GameObject f = new GameObject ("Finger");
		finger = f.AddComponent<Image> ();
		f.AddComponent<Finger> ();
		PlayerLoop.Frame (0);
		return anim;
	}

	static void Main () {
		Load ();
		Material m = anim.Material;
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Split (' ');
			if (w[0] == "unlock") anim.unlock (w[1]);
			if (w[0] == "muestra") anim.muestra ();
			if (w[0] == "swipe") PlayerLoop.Swipe (new Vector2 (float.Parse (w[1]), float.Parse (w[2])), new Vector2 (float.Parse (w[3]), float.Parse (w[4])));
			if (w[0] != "wait") continue;
			// The wait is cut into 0.05 s frames and rounded, so "wait 1" plays 20 frames and
			// "wait 0.02" plays none.
			for (int n = (int)Math.Round (float.Parse (w[1]) / 0.05f); n > 0; n--) {
				PlayerLoop.Frame (0.05f);
				played += 0.05f;
				Vector4 p = m.GetVector (Shader.PropertyToID ("_Posi"));
				// Each frame prints the elapsed time, _Act, the x and y of _Posi, the texture
				// name, whether the overlay is active, and whether the finger is both enabled and
				// active.
				Console.WriteLine ($"{played:0.00} {m.GetFloat (Shader.PropertyToID ("_Act")):0.000} {p.x:0.000} {p.y:0.000} {m.mainTexture?.name} {anim.Overlay.activeSelf} {finger.enabled && finger.gameObject.activeSelf}");
			}
		}
	}
}
