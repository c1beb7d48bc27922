// Stand-in for the Unity engine (UnityEngine.dll): attributes used by scripts, and namespaces that scripts import.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, Inherited = true)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { componentMenu = menuName; }
        public AddComponentMenu(string menuName, int order) { componentMenu = menuName; componentOrder = order; }
        public string componentMenu { get; private set; }
        public int componentOrder { get; private set; }
    }
    /// <summary>
    /// Only the one-argument constructor is here, whereas Unity's ContextMenu also has overloads
    /// that take isValidateFunction and a priority.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { menuItem = itemName; } public readonly string menuItem; }
}

// Imported by scripts (`using`), with nothing of them used; a type is needed for the namespace to exist.
namespace UnityEngine.Serialization
{
    internal static class NamespaceAnchor { }
}
namespace UnityEngine.SocialPlatforms
{
    internal static class NamespaceAnchor { }
}
namespace UnityEngine.UI
{
    internal static class NamespaceAnchor { }
}
