namespace QUASATEC.Core.Attributes;

/// <summary>
/// Marks a property that has no column of its own; MapEntity leaves it out of the table mapping.
/// A relationship configured explicitly afterwards still maps it as a navigation.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public sealed class IgnoreAttribute : Attribute
{
}
