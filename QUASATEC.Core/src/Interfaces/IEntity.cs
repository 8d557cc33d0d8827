namespace QUASATEC.Core.Interfaces;

/// <summary>
/// Marker for classes that map to a database table; repositories accept only these.
/// </summary>
public interface IEntity
{
}
