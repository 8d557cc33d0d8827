/*
 * Checks that a current-employee code matches a record in the Dorlaria database, and treats a
 * blank code as nothing to check.
 */
using AutoMapper.Internal;
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Interfaces;
using DataAccess.Dorlaria.EF;
using QUASATEC.Core.Exceptions.CustomExceptions;
using DataAccess.Aldara.Abstract;
using DataAccess.Dorlaria.Abstract;

namespace Business.Rules;

public class EmployeeRules(ICurrentEmployeeDal currentEmployeeDal, IDbContextFactory<DorlariaDbContext> factory) : IBusinessRule
{
    internal void EmployeeShouldExists(string code)
    {
        // A null, empty or whitespace code returns without querying, so callers may leave the
        // employee unset. Any other code must match cari_per_kod.
        if (string.IsNullOrWhiteSpace(code))
            return;
        
        using var context = factory.CreateDbContext();
        var exists = currentEmployeeDal.IsExists(x => x.cari_per_kod == code, true, query: context.CurrentEmployees);
        if (exists == false)
            throw new BusinessException("Cari personel bulunamadı.");
    }
}
