/*
 * Wraps one page of a query together with its metadata. Paginate<T> counts the query, treats a
 * size of 0 as the full count, derives the page count, clamps the index through PaginateUtils and
 * fetches that page. Paginate<TSource, TResult> does the same and runs the page's items through a
 * converter, or else copies the metadata of an existing page. HasPrevious and HasNext compare
 * Index - From, the zero-based page offset, with Pages.
 */
using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Paging
{
    public static class Paginate
    {
        /// <summary>
        /// All numbers are 0 and Items is empty, so HasPrevious and HasNext are both false.
        /// </summary>
        public static IPaginate<T> Empty<T>() where T : class, new()
        {
            return new Paginate<T>();
        }

        /// <summary>
        /// Keeps the source page's metadata and converts only its items.
        /// </summary>
        public static IPaginate<TResult> From<TResult, TSource>(IPaginate<TSource> source, Func<IEnumerable<TSource>, IEnumerable<TResult>> converter)
            where TResult : class, new()
            where TSource : class, new()
        {
            return new Paginate<TSource, TResult>(source, converter);
        }
    }

    public class Paginate<T> : IPaginate<T> where T : class, new()
    {
        public Paginate(IQueryable<T> source, int index, int size, int from)
        {
            PaginateUtils<T>.ArgumentControl(index, size, from);

            if (source is null)
            {
                var items = PaginateUtils<T>.CreateEnumerable(source);
                var count = items.Length;

                From = from;
                Size = size == 0 ? count : size; // 0 ise sınırsız olarak tüm kayıtları gösterir.
                Count = count;
                Pages = PaginateUtils<T>.PagesCalculation(Count, Size);
                Index = PaginateUtils<T>.FixIndex(index, Pages, From);
                Items = PaginateUtils<T>.GetItemsForEnumerable(items, Index, Size, From);
            }

            else // IQueryable
            {
                // A count query runs first. For example, 25 rows with size 10, index 5 and from 0
                // give Pages 3 and an Index clamped to 2, then Skip 20 Take 10 fetches 5 items,
                // with HasPrevious true and HasNext false.
                var count = source.Count();

                From = from;
                // With size 0 and some rows, Pages becomes 1; with no rows, Size and Pages are 0,
                // Index is kept and the empty query is read whole.
                Size = size == 0 ? count : size; // Sınırsız dizi beklenen durumlar IQ.'ya özel.
                Count = count;
                Pages = PaginateUtils<T>.PagesCalculation(Count, Size);
                Index = PaginateUtils<T>.FixIndex(index, Pages, From);
                Items = PaginateUtils<T>.GetItemsForQueryable(source, Index, Size, From);
            }
        }
        /// <summary>
        /// Leaves every number at 0 with an empty Items list, which is what Paginate.Empty returns.
        /// </summary>
        public Paginate()
        {
            Items = new List<T>();
        }
        public int From { get; set; }
        public int Index { get; set; }
        public int Size { get; set; }
        public int Count { get; set; }
        public int Pages { get; set; }
        public IList<T> Items { get; set; }

        public bool HasPrevious => Index - From > 0;
        /// <summary>
        /// With From 1 and 3 pages, Index 3 gives offset 2, so HasNext is false.
        /// </summary>
        public bool HasNext => Index - From + 1 < Pages;
    }


    public class Paginate<TSource, TResult> : IPaginate<TResult>
        where TSource : class, new() where TResult : class, new()
    {
        public Paginate(IQueryable<TSource> source, Func<IEnumerable<TSource>, IEnumerable<TResult>> converter, int index, int size, int from)
        {
            PaginateUtils<TSource>.ArgumentControl(index, size, from);

            if (source is null)
            {
                var count = PaginateUtils<TSource>.CreateEnumerable(source).Length;

                From = from;
                Size = size == 0 ? count : size;
                Count = count;
                Pages = PaginateUtils<TSource>.PagesCalculation(Count, Size);
                Index = PaginateUtils<TSource>.FixIndex(index, Pages, From);
                var items = PaginateUtils<TSource>.GetItemsForEnumerable(source, Index, Size, From);
                Items = GetItems(items, converter);
            }

            else // IQueryable
            {
                // Follows the same steps as Paginate<T>, but passes only the fetched page to the
                // converter.
                var count = source.Count();

                From = from;
                Size = size == 0 ? count : size;
                Count = count;
                Pages = PaginateUtils<TSource>.PagesCalculation(Count, Size);
                Index = PaginateUtils<TSource>.FixIndex(index, Pages, From);
                var items = PaginateUtils<TSource>.GetItemsForQueryable(source, Index, Size, From);
                Items = GetItems(items, converter);
            }
        }

        /// <summary>
        /// The metadata is copied as is, so if the converter drops or adds items, Count, Size and
        /// Pages no longer match Items.
        /// </summary>
        public Paginate(IPaginate<TSource> source, Func<IEnumerable<TSource>, IEnumerable<TResult>> converter)
        {
            Index = source.Index;
            Size = source.Size;
            From = source.From;
            Count = source.Count;
            Pages = source.Pages;

            Items = GetItems(source.Items, converter);
        }


        /// <summary>
        /// Materializes the converter's result once into a new list, so a lazy converter runs here
        /// and not on each later enumeration.
        /// </summary>
        private static List<TResult> GetItems(IList<TSource> items, Func<IEnumerable<TSource>, IEnumerable<TResult>> converter)
        {
            return new List<TResult>(converter(items));
        }

        public int From { get; }
        public int Index { get; }
        public int Size { get; }
        public int Count { get; }
        public int Pages { get; }
        public IList<TResult> Items { get; }
        public bool HasPrevious => Index - From > 0;
        public bool HasNext => Index - From + 1 < Pages;
    }
}
