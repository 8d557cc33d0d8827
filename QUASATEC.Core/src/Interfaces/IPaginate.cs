namespace QUASATEC.Core.Interfaces;

/// <summary>
/// One page of results with its paging metadata. Index is absolute and From is the number of the
/// first page, so Index equal to From is the first page.
/// </summary>
public interface IPaginate<T>
{
    int From { get; }
    int Index { get; }
    int Size { get; }
    int Count { get; }
    int Pages { get; }
    IList<T> Items { get; }
    bool HasPrevious { get; }
    bool HasNext { get; }
}
