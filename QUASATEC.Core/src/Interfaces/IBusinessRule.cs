namespace QUASATEC.Core.Interfaces;

/// <summary>
/// Marker for business rule classes; they are registered by scanning for this type.
/// </summary>
public interface IBusinessRule
{
}
