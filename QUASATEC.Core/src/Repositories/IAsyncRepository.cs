using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Repositories;

/// <summary>
/// Marks a repository as usable from asynchronous code. The asynchronous reads callers use
/// (GetPageListAsyncAutoMapper) are declared on ISyncRepository, so this interface adds no members.
/// </summary>
public interface IAsyncRepository<TEntity> where TEntity : class, IEntity, new()
{
}
