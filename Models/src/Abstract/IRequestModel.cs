namespace Models.Abstract;

/// <summary>
/// Marker for models that arrive in a request body or query.
/// </summary>
public interface IRequestModel
{
}
