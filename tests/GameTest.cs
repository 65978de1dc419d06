using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game anew, as the start program does, and fails on any exception the scripts log.</summary>
public abstract unsafe class GameTest : IDisposable {
	readonly System.IO.TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected GameTest() {
		File.Delete("PlayerPrefs.txt");
		NewStart();
		Console.SetOut(log);
	}

	public void Dispose() {
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	/// <summary>GlobalValues' static constructor is run again, as reflection's Invoke no longer does, to set the game's values back.</summary>
	protected static void NewStart() {
		((delegate*<void>)typeof(GlobalValues).TypeInitializer.MethodHandle.GetFunctionPointer())();
		FrameRunner.Reset();
		Scenes.Register();
	}

	protected static GameObject Find(string name) => FrameRunner.Find(name);
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();
	protected static void Wait(float seconds) => FrameRunner.Wait(seconds);
	protected static void Tap(string name) => FrameRunner.Tap(Find(name));

	protected static void Until(Func<bool> done, float seconds) {
		for (int frame = 0; !done(); frame++) {
			Assert.True(frame < seconds / FrameRunner.frameSeconds, "not within " + seconds + " s");
			FrameRunner.Step();
		}
	}

	/// <summary>The number that a NumbersCtrl shows, one character a digit.</summary>
	protected static string Shown(string name) {
		Transform digits = Find(name).transform;
		return string.Concat(Enumerable.Range(0, digits.childCount).Select(i => digits.GetChild(i).GetComponent<Image>().sprite.name.Substring(5)));
	}
}
