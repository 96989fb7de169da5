// Stand-in for the Odin Inspector editor attributes: only the ones the game uses; they do nothing.
using System;

namespace Sirenix.OdinInspector
{
    /// <summary>Hides the script field in the inspector.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class HideMonoScriptAttribute : Attribute
    {
    }

    /// <summary>Shows a field as not editable.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ReadOnlyAttribute : Attribute
    {
    }

    /// <summary>Draws a preview of the value at the given height.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class PreviewFieldAttribute : Attribute
    {
        public float Height;

        public PreviewFieldAttribute(float height)
        {
            Height = height;
        }
    }

    /// <summary>How a list is drawn in the inspector.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ListDrawerSettingsAttribute : Attribute
    {
        public bool DraggableItems { get; set; }

        public bool DefaultExpandedState { get; set; }
    }

    /// <summary>A heading above a field.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class TitleAttribute : Attribute
    {
        public string Title;

        public TitleAttribute(string title)
        {
            Title = title;
        }
    }
}
