/*
 * Extends the paging request with a LastUpdate timestamp, which stays DateTime.MinValue when the
 * parameterless constructor is used.
 */
namespace Models.Common;

public class PageLastUpdateRequestModel : PageRequestModel
{
    public DateTime LastUpdate { get; set; }

    public PageLastUpdateRequestModel()
    {
    }

    public PageLastUpdateRequestModel(int page, int pageSize, DateTime lastUpdate) : base(page, pageSize)
    {
        LastUpdate = lastUpdate;
    }
}
