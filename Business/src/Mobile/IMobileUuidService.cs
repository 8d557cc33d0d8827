/*
 * Declares loading a list of MobileUuidInfo entries and adding a single entry.
 */
namespace Business.Mobile;

public interface IMobileUuidService
{
    List<MobileUuidInfo> LoadMobileUuids();
    void AddMobileUuid(MobileUuidInfo mobileUuidInfo);
}
