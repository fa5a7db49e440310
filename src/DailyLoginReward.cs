/*
 * Abstract reward that holds its amount, display name and collected flag in private serialized
 * fields, so Unity can store them, and exposes them through plain properties. Subclasses set Value
 * and Name in their constructors.
 */
using System;
using UnityEngine;

/// <summary>
/// Base class for daily login rewards.
/// </summary>
[Serializable]
public abstract class DailyLoginReward {
    [SerializeField]
    private int value;

    [SerializeField]
    private string name;

    [SerializeField]
    private bool isCollected;

    public int Value {
        get {
            return value;
        }

        set {
            this.value = value;
        }
    }

    public string Name {
        get {
            return name;
        }

        set {
            name = value;
        }
    }

    public bool IsCollected {
        get {
            return isCollected;
        }

        set {
            isCollected = value;
        }
    }

    /// <summary>
    /// Applies the reward to the player. Subclasses either grant it and set IsCollected, or throw
    /// NotSupportedException.
    /// </summary>
    public abstract void Consume();
}
