using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

/// <summary>
/// Repository for DorlariaDocumentType rows stored in the Aldara context, not the Dorlaria one.
/// </summary>
public class DorlariaDocumentTypeDal : EfRepositoryBase<DorlariaDocumentType, AldaraDbContext>, IDorlariaDocumentTypeDal
{
	public DorlariaDocumentTypeDal(AldaraDbContext context) : base(context)
	{

	}
}
