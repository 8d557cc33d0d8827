/*
 * Plain data holders for a dynamic query request: Dynamic pairs a sequence of Sort items with one
 * root Filter, and each Filter holds field, operator, value and logic strings plus optional child
 * filters, forming a tree.
 */
namespace QUASATEC.Core.Dynamic;

public class Dynamic
{
    public IEnumerable<Sort> Sorts { get; set; }


    public Filter Filter { get; set; }

    public Dynamic()
    {
    }

    public Dynamic(IEnumerable<Sort> sorts, Filter filter)
    {
        Sorts = sorts;
        Filter = filter;
    }
}

public class Filter
{
    public string Field { get; set; }


    public string Operator { get; set; }


    public string Value { get; set; }


    public string Logic { get; set; }


    public IEnumerable<Filter> Filters { get; set; }


    public Filter()
    {
    }

    public Filter(string field, string @operator, string value, string logic, IEnumerable<Filter> filters)
    {
        Field = field;
        Operator = @operator;
        Value = value;
        Logic = logic;
        Filters = filters;
    }
}
