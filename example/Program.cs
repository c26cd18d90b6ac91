// Plays the menus by typing: lays out the menu level, then takes one tap a line,
// "<object> <method> [argument]", and prints what the screen shows after it.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Layout.MainMenu();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (Layout.Tap(line))
				Show();
			else
				Console.WriteLine("Can't use that: type <object> <method> [argument], with an object of the scene");
		}
	}

	static void Show()
	{
		Console.WriteLine("-- level " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
		foreach (Component shown in UnityEngine.Object.FindObjectsOfType(typeof(Component)))
		{
			string state = shown is UILabel label ? label.text
				: shown is UISprite sprite ? sprite.color.ToString()
				: shown is SpriteRenderer overlay ? overlay.color + " at " + overlay.transform.position + ", scale " + overlay.transform.localScale
				: shown is FadeMaterial glow ? glow.mat.color.ToString() : null;
			if (state != null)
				Console.WriteLine("   " + Layout.Path(shown.transform) + ": " + state);
		}
	}
}
