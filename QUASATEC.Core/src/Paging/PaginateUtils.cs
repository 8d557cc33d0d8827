/*
 * Provides the shared argument checks, page-count arithmetic, index clamping and Skip/Take page
 * fetching used by Paginate.
 */
namespace QUASATEC.Core.Paging
{
    public class PaginateUtils<T> where T : class, new()
    {
        /// <summary>
        /// A size of 0 gives 0 pages; otherwise the result rounds up, so 25 rows at size 10 give 3
        /// pages and 0 rows give 0.
        /// </summary>
        internal static int PagesCalculation(int count, int size)
        {
            if (size == 0)
                return 0;

            return (int)Math.Ceiling(count / (double)size);
        }

        /// <summary>
        /// Clamps an index past the end to the last page, counted from From, so index 5 with 3 pages
        /// becomes 2 from 0 and 3 from 1. With 0 pages the index comes back unchanged.
        /// </summary>
        internal static int FixIndex(int index, int pages, int from)
        {
            if (index - from + 1 > pages && pages != 0)
            {
                if (pages - 1 > 0)
                    return pages - 1 + from;
                return from;
            }

            return index;
        }

        internal static IList<T> GetItemsForEnumerable(IEnumerable<T> source, int index, int size, int from)
        {
            // With size 0 the whole source is returned; otherwise the page offset times size rows
            // are skipped, so index 3 from 1 at size 10 skips 20.
            if (size == 0)
                return source.ToList();

            return source.Skip((index - from) * size).Take(size).ToList();
        }


        /// <summary>
        /// Adding the query to a list runs it here, once.
        /// </summary>
        internal static IList<T> GetItemsForQueryable(IQueryable<T> source, int index, int size, int from)
        {
            if (size == 0)
            {
                var list = new List<T>();
                list.AddRange(source);
                return list;
            }
            var pageItems = new List<T>();
            pageItems.AddRange(source.Skip((index - from) * size).Take(size));
            return pageItems;
        }

        internal static T[] CreateEnumerable(IEnumerable<T> source)
        {
            // An array is returned as is without copying, and any other source is enumerated into
            // a new array.
            return source as T[] ?? source.ToArray();
        }

        /// <summary>
        /// Rejects negative values and a start page above the index, so Index - From is never
        /// negative; the checks run in this order and the first failure throws.
        /// </summary>
        internal static void ArgumentControl(int index, int size, int from)
        {
            if (index < 0)
                throw new ArgumentException("Sayfa indeksi 0'dan küçük olamaz.");

            if (size < 0)
                throw new ArgumentException("Sayfa boyutu 0'den küçük olamaz.");

            if (from < 0)
                throw new ArgumentException("Başlangıç sayfası 0'den küçük olamaz.");

            if (from > index)
                throw new ArgumentException("Başlangıç sayfası, sayfa indeksinden büyük olamaz.");
        }
    }
}
