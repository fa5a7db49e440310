using UnityEngine;

namespace Minigame
{
	/// <summary>
	/// A delivery as the bowling interaction decides it: its speed, its swing and where it pitches.
	/// </summary>
	public struct BallData
	{
		public float ballSpeed;
		public float ballSwing;
		public Vector2 dropPoint;
	}
}
