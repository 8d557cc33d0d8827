using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Paging
{
    public static class IQueryablePaginateExtensions
    {
        /// <summary>
        /// Runs two queries, a count and then the page. Size 0 means one page holding every row. An
        /// index past the last page is pulled back to the last page.
        /// </summary>
        public static async Task<IPaginate<T>> ToPaginateAsync<T>(
            this IQueryable<T> source,
            int index,
            int size,
            int from = 0,
            CancellationToken cancellationToken = default)
            where T : class, new()
        {
            // Arguments are validated before any database call is made.
            PaginateUtils<T>.ArgumentControl(index, size, from);

            // Toplam kayıt sayısını al
            int count = await source.CountAsync(cancellationToken).ConfigureAwait(false);

            // Sınırsız sayfa boyutu için tüm kayıtları al
            if (size == 0)
                size = count;

            // Sayfa sayısını hesapla
            int pages = PaginateUtils<T>.PagesCalculation(count, size);

            // Geçerli sayfa indeksini düzelt (sayfa sayısını geçmesin)
            index = PaginateUtils<T>.FixIndex(index, pages, from);

            // Sayfa için gerekli kayıtları çek
            var items = size == 0
                ? await source.ToListAsync(cancellationToken) // Sınırsız durum: Tüm veriyi al
                : await source.Skip((index - from) * size) // Sayfalama için atlanacak kayıtlar
                              .Take(size) // Sayfa boyutuyla sınırlı kayıtları al
                              .ToListAsync(cancellationToken)
                              .ConfigureAwait(false);

            // Paginate nesnesi oluştur ve geri döndür
            return new Paginate<T>
            {
                Index = index,
                Size = size,
                From = from,
                Count = count,
                Items = items,
                Pages = pages
            };
        }

        /// <summary>
        /// Synchronous counterpart: the Paginate constructor runs the same count and page queries,
        /// blocking.
        /// </summary>
        public static IPaginate<T> ToPaginate<T>(this IQueryable<T> source, int index, int size, int from = 0) where T : class, new()
        {
            return new Paginate<T>(source, index, size, from);
        }
    }


}
