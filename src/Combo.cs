/*
 * Holds one immutable combo: the title shown when it fires, the string of per-ball characters it
 * must equal, and a reward value.
 */
using UnityEngine;

public class Combo
{
    string title;
    string pattern;
    int reward;

    public Combo(string title, string pattern, int reward)
    {
        this.title = title;
        this.pattern = pattern;
        this.reward = reward;
    }

    public string Title
    {
        get { return title; }
    }

    public string Pattern
    {
        get { return pattern; }
    }

    public int Reward
    {
        get { return reward; }
    }
}
