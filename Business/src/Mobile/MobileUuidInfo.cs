namespace Business.Mobile;

/// <summary>
/// One document or counting already saved from a mobile device. A resent request is answered with
/// the serial and sort number recorded here instead of being saved a second time.
/// </summary>
public class MobileUuidInfo
{
    public long MobileUuid { get; set; }
    public string DocumentSerial { get; set; }
    public int DocumentSortNo { get; set; }
    public Guid DorlariaGuid { get; set; }
}
