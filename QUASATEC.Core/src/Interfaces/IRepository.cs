namespace QUASATEC.Core.Interfaces;

/// <summary>
/// Non-generic marker for data access classes that are not tied to one entity.
/// </summary>
public interface IRepository
{
}
