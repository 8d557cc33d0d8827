/*
 * Repository contract for Setting rows; it adds nothing to ISyncRepository.
 */
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.Abstract;

public interface ISettingDal : ISyncRepository<Setting>
{
}
