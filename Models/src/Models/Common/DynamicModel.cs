/*
 * Describes a query request as a sequence of sort entries plus one filter. A filter node holds a
 * field, an operator, a value, a logic string and an optional list of child filters, so filters
 * nest into a tree.
 */
using Models.Abstract;

namespace Models.Common;

public class DynamicModel : IRequestModel
{
    public IEnumerable<SortModel>? Sorts { get; set; }
    public FilterModel? Filter { get; set; }

    public DynamicModel()
    {
    }

    /// <summary>
    /// The chained parameterless constructor is empty, so this constructor only assigns the two
    /// arguments. Passing null for either one leaves that part unset.
    /// </summary>
    public DynamicModel(IEnumerable<SortModel>? sorts, FilterModel? filter) : this()
    {
        Sorts = sorts;
        Filter = filter;
    }
}

public sealed class SortModel : IRequestModel
{
    public string? Field { get; set; }
    public string? Dir { get; set; }

    public SortModel()
    {
    }

    public SortModel(string? field, string? dir) : this()
    {
        Field = field;
        Dir = dir;
    }
}

public sealed class FilterModel : IRequestModel
{
    public string? Field { get; set; }
    public string? Operator { get; set; }
    public string? Value { get; set; }
    public string? Logic { get; set; }
    /// <summary>
    /// Each child is itself a FilterModel, so filter groups can nest to any depth.
    /// </summary>
    public List<FilterModel>? Filters { get; set; }

    public FilterModel()
    {
    }

    public FilterModel(string? field, string? @operator, string? value, string? logic, List<FilterModel>? filters) : this()
    {
        Field = field;
        Operator = @operator;
        Value = value;
        Logic = logic;
        Filters = filters;
    }
}
