namespace QUASATEC.Core.Interfaces;

/// <summary>
/// Marker for data transfer objects that carry query results between layers.
/// </summary>
public interface IDto
{
}
