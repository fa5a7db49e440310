/*
 * Declares an empty class with a parameterless constructor and no state.
 */
using CoreData;
using UnityEngine;

public class DataEncryptor
{
    public DataEncryptor()
    {
    }
}
