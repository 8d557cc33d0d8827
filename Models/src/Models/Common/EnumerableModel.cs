/*
 * Wraps one page of results of any class type, together with its position and totals. Nothing here
 * derives Pages, HasPrevious or HasNext from the other fields.
 */
using Models.Abstract;

namespace Models.Common;

public class EnumerableModel<T> : IResponseModel where T : class, new()
{
    public IEnumerable<T>? Items { get; set; }
    public int Index { get; set; }
    public int Size { get; set; }
    public int Count { get; set; }
    public int Pages { get; set; }
    public bool HasPrevious { get; set; }
    public bool HasNext { get; set; }
}
