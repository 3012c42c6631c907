using System;
using UnityEngine;

public static class GameModel {

	public enum GameMode {
		Normal,
		Hard,
		TimeAttack
	}

	// Ids 0 .. count-1 are the starter items every player owns.
	public const int initialCharactersCount = 1;
	public const int initialTrailsCount = 1;

	// RRGGBB, as rich text colour tags take it. Example: (1, 0.5, 0) gives FF8000.
	public static string colorToHex(Color color) {
		return string.Format("{0:X2}{1:X2}{2:X2}", toByte(color.r), toByte(color.g), toByte(color.b));
	}

	private static int toByte(float channel) {
		return (int)Math.Round(channel * 255);
	}
}
