/*
 * Holds 24 fixed name strings in one public, non-readonly static array; nothing here picks among
 * them.
 */
using UnityEngine;
using System.Collections;

public class Names {

	public static string[] names = {
		"Blob", "Ziggy", "Nemo", "Pixel", "Gobbler", "Slimer", "Bubbles", "Chomp",
		"Mitosis", "Goo", "Speck", "Jelly", "Nibbles", "Muncher", "Dot", "Squish",
		"Germy", "Wobble", "Mocha", "Pepper", "Ozzy", "Kiwi", "Rex", "Luna"
	};
}
