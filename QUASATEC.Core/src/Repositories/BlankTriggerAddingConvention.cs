/*
 * During EF Core model finalization, adds a placeholder trigger named after each table an entity
 * type maps to, unless a declared trigger already targets that table. The check runs once for the
 * entity's main table and again for each table-mapping fragment from entity splitting.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.EntityFrameworkCore;

namespace QUASATEC.Core.Repositories;

public class BlankTriggerAddingConvention : IModelFinalizingConvention
{
    public virtual void ProcessModelFinalizing(IConventionModelBuilder modelBuilder, IConventionContext<IConventionModelBuilder> context)
    {
        foreach (var entityType in modelBuilder.Metadata.GetEntityTypes())
        {
            var table = StoreObjectIdentifier.Create(entityType, StoreObjectType.Table);
            // Derived types under TPH share their root's table, so only roots, or derived types
            // under TPT or TPC, get one; a table Orders yields Orders_Trigger.
            if (table != null
                && entityType.GetDeclaredTriggers().All(t => t.GetDatabaseName(table.Value) == null)
                && (entityType.BaseType == null || entityType.GetMappingStrategy() != RelationalAnnotationNames.TphMappingStrategy))
            {
                entityType.Builder.HasTrigger($"{table.Value.Name}_Trigger", fromDataAnnotation: false);
            }

            foreach (var fragment in entityType.GetMappingFragments(StoreObjectType.Table))
            {
                // Each split-off table is checked on its own, so a trigger on the main table does
                // not cover a fragment.
                if (entityType.GetDeclaredTriggers().All(t => t.GetDatabaseName(fragment.StoreObject) == null))
                {
                    entityType.Builder.HasTrigger($"{fragment.StoreObject.Name}_Trigger", fromDataAnnotation: false);
                }
            }
        }
    }
}
