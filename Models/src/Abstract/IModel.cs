namespace Models.Abstract;

/// <summary>
/// Marker for models that are used both as a request and as a response (no direction implied).
/// </summary>
public interface IModel
{
}
