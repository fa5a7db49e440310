using System;

/// <summary>
/// Saves the game's objects as text and reads them back.
/// </summary>
public static class StringSerializationAPI
{
    public static string Serialize(Type type, object value) { throw new NotImplementedException(); }
    public static object Deserialize(Type type, string serializedState) { throw new NotImplementedException(); }
}
