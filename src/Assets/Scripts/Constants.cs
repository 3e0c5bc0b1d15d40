/*
 * Shared numbers that the scripts use for comparisons, durations and easing.
 */
using UnityEngine;

public class Constants {

	public static int Zero = 0;
	public static int One = 1;
	public static int Two = 2;
	public static float OneAndHalf = 1.5f;
	public static float Half = 0.5f;

}
