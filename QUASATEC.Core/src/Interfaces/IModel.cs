namespace QUASATEC.Core.Interfaces;

/// <summary>
/// Marker for request and response models.
/// </summary>
public interface IModel
{
}
