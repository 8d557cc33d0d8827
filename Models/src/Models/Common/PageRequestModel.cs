/*
 * Carries paging input. Without arguments it asks for page 0 with 10 items, as set by the property
 * initializers.
 */
using Models.Abstract;

namespace Models.Common;

public class PageRequestModel : IRequestModel
{
    public int Page { get; set; } = 0;
    public int PageSize { get; set; } = 10;

    public PageRequestModel()
    {
    }

    public PageRequestModel(int page, int pageSize) : this()
    {
        Page = page;
        PageSize = pageSize;
    }
}
