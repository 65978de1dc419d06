// The start: a short console program that does the engine's part on the engine stand-in. It loads the
// first scene, or the one that the first argument names, then takes one command a line from standard
// input: wait SECONDS, tap NAME, hold NAME, release NAME, look [NAME]. End of input ends it.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	static void Main(string[] args) {
		Scenes.Register();
		FrameRunner.Load(args.Length > 0 ? args[0] : Scenes.First);
		for (string line; (line = Console.ReadLine()) != null;) {
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.TrimEntries);
			string name = words.Length > 1 ? words[1] : null;
			GameObject obj = name == null ? null : FrameRunner.Find(name);
			if (words[0] == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				FrameRunner.Wait(seconds);
			} else if (words[0] == "look" && name == null) {
				Console.WriteLine("scene " + FrameRunner.sceneName);
				foreach (GameObject root in FrameRunner.Roots()) {
					Look(root, "  ");
				}
			} else if (words[0] is not ("tap" or "hold" or "release" or "look") || name == null) {
				Console.WriteLine("not a command: " + line);
			} else if (obj == null) {
				Console.WriteLine("no active object named " + name);
			} else if (words[0] == "tap") {
				FrameRunner.Tap(obj);
			} else if (words[0] == "hold") {
				FrameRunner.Hold(obj);
			} else if (words[0] == "release") {
				FrameRunner.Release(obj);
			} else {
				Look(obj, "");
			}
		}
	}

	/// <summary>Prints the object, its position and what shows, then its active children, indented.</summary>
	static void Look(GameObject obj, string indent) {
		string line = indent + obj.name + " " + Number(obj.transform.localPosition.x) + "," + Number(obj.transform.localPosition.y);
		foreach (Component component in obj.GetComponents<Component>()) {
			line += component switch {
				Image image => " image=" + (image.sprite ? image.sprite.name : "none") + " a=" + Number(image.color.a),
				CanvasGroup group => " alpha=" + Number(group.alpha),
				Button button => button.interactable ? " button" : " button(off)",
				Animator animator => " anim=" + animator.state,
				AudioSource audio => " audio=" + (audio.clip ? audio.clip.name : "none") + (audio.isPlaying ? "(playing)" : "(stopped)"),
				ParticleSystem particles => particles.isPlaying ? " particles(playing)" : " particles(stopped)",
				_ => ""
			};
		}
		Console.WriteLine(line);
		for (int i = 0; i < obj.transform.childCount; i++) {
			if (obj.transform.GetChild(i).gameObject.activeInHierarchy) {
				Look(obj.transform.GetChild(i).gameObject, indent + "  ");
			}
		}
	}

	static string Number(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
}
