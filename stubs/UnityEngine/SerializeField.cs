// Stand-in for Unity's UnityEngine.SerializeField: a private field that the editor sets and
// Instantiate copies (here every field is copied but the [NonSerialized] ones).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
