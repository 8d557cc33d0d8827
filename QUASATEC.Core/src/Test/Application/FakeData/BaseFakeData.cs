/*
 * Base for test fixtures that build a fresh list of fake entities of one entity type.
 */
using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Test.Application.FakeData;
#nullable disable
public abstract class BaseFakeData<TEntity> where TEntity : IEntity, new()
{
    protected BaseFakeData()
    {
    }

    public abstract List<TEntity> CreateFakeData();

    /// <summary>
    /// Calls CreateFakeData on every read, so each access returns a newly built list.
    /// </summary>
    public List<TEntity> Data => CreateFakeData();
}
