namespace Models.Abstract;

/// <summary>
/// Marker for models that are returned to the caller.
/// </summary>
public interface IResponseModel
{
}
