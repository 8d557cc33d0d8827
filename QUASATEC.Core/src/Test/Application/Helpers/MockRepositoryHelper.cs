/*
 * Builds a Moq mock of a repository that implements both the async and the sync repository
 * interfaces, and passes the mock to Build together with the supplied entity list.
 */
using Moq;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Repositories;

namespace QUASATEC.Core.Test.Application.Helpers;

public class MockRepositoryHelper
{
    public static Mock<TRepository> GetRepository<TRepository, TEntity>(IList<TEntity> list)
        where TRepository : class, IAsyncRepository<TEntity>, ISyncRepository<TEntity>
        where TEntity : class, IEntity, new()
    {
        // A default Mock is loose: calls without a setup return default values instead of
        // throwing.
        var repositoryMock = new Mock<TRepository>();
        Build(repositoryMock, list);
        return repositoryMock;
    }

    private static void Build<TRepository, TEntity>(
        Mock<TRepository> mockRepo, 
        IList<TEntity> entityList)
        where TRepository : class, IAsyncRepository<TEntity>, ISyncRepository<TEntity>
        where TEntity : class, IEntity, new()
    {
    }
}
