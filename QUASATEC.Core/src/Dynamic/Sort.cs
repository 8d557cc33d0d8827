/*
 * Holds a field name and a direction string that describe one sort order.
 */
namespace QUASATEC.Core.Dynamic;

public class Sort
{
    public Sort()
    {
    }

    public Sort(string field, string dir)
        : this()
    {
        Field = field;
        Dir = dir;
    }

    public string Field { get; set; }
    public string Dir { get; set; }
}
