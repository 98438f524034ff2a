using System;

namespace ObroVik.Extensions
{
    /// <summary>
    /// Marks a property that the visual designer of the framework's components shows and edits.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class SupportedInVisualDesignerAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the component and the two toolbox icons (16 and 11 pixels) under which it appears in the toolbox.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class OBDELIXToolBoxItemAttribute : Attribute
    {
        private readonly Type componentType;
        private readonly string iconResource;
        private readonly string smallIconResource;

        internal OBDELIXToolBoxItemAttribute(Type componentType, string iconResource, string smallIconResource)
        {
            this.componentType = componentType;
            this.iconResource = iconResource;
            this.smallIconResource = smallIconResource;
        }
    }
}
