/*
 * Repository contract for TaxOffice_V16 rows; it adds nothing to ISyncRepository.
 */
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

public interface ITaxOfficeDal : ISyncRepository<TaxOffice_V16>
{
}
