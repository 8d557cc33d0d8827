namespace QUASATEC.Core.Interfaces;

/// <summary>
/// Marker for business services (managers) and their interfaces.
/// </summary>
public interface IBusinessService
{
}
