/*
 * Wires up a test fixture that has a real AutoMapper mapper from one profile, a mocked repository
 * seeded from a fake-data class, and a business-rules object built around that mock. Everything is
 * done in the constructor, so the public fields are ready as soon as the fixture exists.
 */
using AutoMapper;
using Moq;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Repositories;
using QUASATEC.Core.Test.Application.FakeData;
using QUASATEC.Core.Test.Application.Helpers;

namespace QUASATEC.Core.Test.Repositories;
#nullable disable
public abstract class BaseMockRepository<TRepository, TEntity, TMappingProfile , TBusinessRules, TFakeData>
    where TRepository : class, IAsyncRepository<TEntity>, ISyncRepository<TEntity>
    where TEntity : class, IEntity, new()
    where TMappingProfile : Profile, new()
    where TBusinessRules : IBusinessRule
    where TFakeData : BaseFakeData<TEntity>, new()
{
    public IMapper Mapper;
    public Mock<TRepository> MockRepository;
    public TBusinessRules BusinessRules;

    public BaseMockRepository(TFakeData fakeData)
    {
        // Only the single TMappingProfile is added, so mappings defined in other profiles are not
        // available to this mapper.
        var config = new MapperConfiguration(c =>
        {
            c.AddProfile<TMappingProfile>();
        });
        Mapper = config.CreateMapper();
        // Reading Data builds a new list here, and that list is what the mock receives.
        MockRepository = MockRepositoryHelper.GetRepository<TRepository , TEntity>(fakeData.Data);
        // TBusinessRules needs a public constructor that takes the mocked repository object;
        // otherwise Activator throws MissingMethodException.
        BusinessRules = (TBusinessRules)Activator.CreateInstance(typeof(TBusinessRules), MockRepository.Object);
    }
}
