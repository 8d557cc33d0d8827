/*
 * Repository contract for SettingGroup rows; it adds nothing to ISyncRepository.
 */
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.Abstract;

public interface ISettingGroupDal : ISyncRepository<SettingGroup>
{
}
