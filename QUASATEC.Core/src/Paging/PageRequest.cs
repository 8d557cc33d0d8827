/*
 * Holds a requested page number and size, where PageSize stays 10 unless it is set.
 */
namespace QUASATEC.Core.Paging
{
    public class PageRequest
    {
        public int Page { get; set; } // Geçerli sayfa numarası
        public int PageSize { get; set; } = 10; 

        public PageRequest()
        {

        }

        public PageRequest(int page, int pageSize) : this()
        {
            Page = page;
            PageSize = pageSize;
        }
    }
}
