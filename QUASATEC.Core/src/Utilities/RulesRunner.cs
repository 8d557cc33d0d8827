/*
 * Returns the first result in the given order whose Status is false, or null when all pass or none
 * are given.
 */
using QUASATEC.Core.Results;

namespace QUASATEC.Core.Utilities;

public static class RulesRunner
{
    public static ISResult? Run(params ISResult[] rules)
    {
        foreach (var rule in rules)
        {
            if (!rule.Status)
                return rule;
        }
        return null;
    }
}
