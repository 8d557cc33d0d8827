using System.Text.Json;

namespace Business.Mobile;

/// <summary>
/// Keeps the mobile documents already saved in a JSON file next to the application, so the list
/// survives a restart. Reads and writes share one static lock, so concurrent requests never see a
/// half written file and no entry added by another request is lost.
/// </summary>
public class MobileUuidService : IMobileUuidService
{
    private static readonly object _fileLock = new();
    private static readonly string _filePath = Path.Combine(AppContext.BaseDirectory, "MobileUuids.json");

    public List<MobileUuidInfo> LoadMobileUuids()
    {
        lock (_fileLock)
        {
            return ReadFile();
        }
    }

    public void AddMobileUuid(MobileUuidInfo mobileUuidInfo)
    {
        if (mobileUuidInfo == null)
            return;

        lock (_fileLock)
        {
            List<MobileUuidInfo> mobileUuids = ReadFile();
            mobileUuids.Add(mobileUuidInfo);

            // The list is written to a temporary file first and then moved over the old one, so a
            // crash while writing leaves the previous list intact.
            string tempPath = _filePath + ".tmp";
            File.WriteAllText(tempPath, JsonSerializer.Serialize(mobileUuids));
            File.Move(tempPath, _filePath, true);
        }
    }

    /// <summary>
    /// A missing or empty file is an empty list.
    /// </summary>
    private static List<MobileUuidInfo> ReadFile()
    {
        if (!File.Exists(_filePath))
            return new List<MobileUuidInfo>();

        string json = File.ReadAllText(_filePath);
        if (string.IsNullOrWhiteSpace(json))
            return new List<MobileUuidInfo>();

        return JsonSerializer.Deserialize<List<MobileUuidInfo>>(json) ?? new List<MobileUuidInfo>();
    }
}
