namespace QUASATEC.Core.Repositories;

/// <summary>
/// Gives callers the repository's own table as a query to compose on.
/// </summary>
public interface IQuery<T> where T : class
{
    IQueryable<T> Query();
}
