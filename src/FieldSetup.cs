/*
 * Pairs an array of fielding positions with its FieldSetupType, keeping the caller's array
 * reference rather than a copy.
 */
using UnityEngine;

[System.Serializable]
public class FieldSetup
{
    Vector3[] fieldingPositions;
    FieldSetupType fieldSetupType;

    public FieldSetup(Vector3[] fieldingPositions, FieldSetupType setupType)
    {
        this.fieldingPositions = fieldingPositions;
        this.fieldSetupType = setupType;
    }

    public Vector3[] FieldingPositions
    {
        get { return fieldingPositions; }
    }

    public FieldSetupType FieldSetupType
    {
        get { return fieldSetupType; }
    }
}
