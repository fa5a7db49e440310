using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

/// <summary>
/// Saves the game's objects as text and reads them back.
/// </summary>
public static class StringSerializationAPI
{
    /// <summary>
    /// The members a save holds: public fields and [SerializeField] private ones, and public
    /// auto-properties that can be written; the others only read or write those fields.
    /// </summary>
    class SavedMembers : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            List<MemberInfo> members = new List<MemberInfo>();
            const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
            {
                List<MemberInfo> fields = new List<MemberInfo>();
                foreach (FieldInfo f in t.GetFields(declared))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(UnityEngine.SerializeField), false))
                        && !f.IsDefined(typeof(NonSerializedAttribute), false) && !IsDelegate(f.FieldType))
                    {
                        fields.Add(f);
                    }
                }
                members.InsertRange(0, fields);
                foreach (PropertyInfo p in t.GetProperties(declared))
                {
                    if (p.GetMethod != null && p.GetMethod.IsPublic && p.SetMethod != null
                        && p.GetIndexParameters().Length == 0 && !IsDelegate(p.PropertyType)
                        && p.GetMethod.IsDefined(typeof(CompilerGeneratedAttribute), false))
                    {
                        members.Add(p);
                    }
                }
            }
            return members;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            property.Readable = property.Writable = true;
            return property;
        }

        /// <summary>An object with no parameterless constructor is made blank, then filled.</summary>
        protected override JsonObjectContract CreateObjectContract(Type objectType)
        {
            JsonObjectContract contract = base.CreateObjectContract(objectType);
            if (!objectType.IsValueType && !objectType.IsAbstract
                && objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
            {
                contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                contract.DefaultCreatorNonPublic = false;
            }
            return contract;
        }

        static bool IsDelegate(Type t)
        {
            return typeof(Delegate).IsAssignableFrom(t);
        }
    }

    static readonly JsonSerializerSettings settings = new JsonSerializerSettings
    {
        ContractResolver = new SavedMembers(),
        // An object held under an interface or base class keeps its own type.
        TypeNameHandling = TypeNameHandling.Auto,
        // An object held twice in one save is read back as one object.
        PreserveReferencesHandling = PreserveReferencesHandling.Objects,
        ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        ObjectCreationHandling = ObjectCreationHandling.Replace,
        Converters = { new StringEnumConverter() },
    };

    public static string Serialize(Type type, object value)
    {
        return JsonConvert.SerializeObject(value, type, settings);
    }

    public static object Deserialize(Type type, string serializedState)
    {
        return JsonConvert.DeserializeObject(serializedState, type, settings);
    }
}
