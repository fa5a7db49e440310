using UnityEngine;

/// <summary>
/// The aspect ratio of a screen size.
/// </summary>
public static class AspectRatio {

	/// <summary>
	/// Width and height divided by their greatest common divisor: 1920 by 1080 is 16:9. With
	/// landscape set, the longer side comes first.
	/// </summary>
	public static Vector2 GetAspectRatio(int width, int height, bool landscape) {
		if (landscape && height > width) {
			int longer = height;
			height = width;
			width = longer;
		}
		int a = width, b = height;
		while (b != 0) {
			int r = a % b;
			a = b;
			b = r;
		}
		if (a == 0) return Vector2.zero;
		return new Vector2(width / a, height / a);
	}
}
