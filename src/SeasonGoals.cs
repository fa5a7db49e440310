using System;
using UnityEngine;

/// <summary>
/// A season objective set by the board. Each goal writes its description when made, and its
/// progress and completion when CheckCompletion runs.
/// </summary>
[Serializable]
public abstract class SeasonGoals {

	[SerializeField]
	protected string description;
	[SerializeField]
	protected string progress;
	[SerializeField]
	protected bool complete;

	public bool Complete {
		get { return complete; }
	}

	public string GetDescription() {
		return description;
	}

	public string GetProgressDetails() {
		return progress;
	}

	public abstract void CheckCompletion();

	public abstract int GetRewardAmount();
}
