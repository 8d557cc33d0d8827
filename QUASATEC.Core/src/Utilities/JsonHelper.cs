/*
 * Saves objects to and loads them from JSON files on disk with Newtonsoft.Json. A file that exists
 * but is empty counts as having no data.
 */
using Newtonsoft.Json;

namespace QUASATEC.Core.Utilities;

public static class JsonHelper
{
    #region Methods
    public static void WriteJson(object obj , string path)
    {
        // Any serialization or I/O exception is discarded, so the caller gets no sign that the
        // write failed.
        try
        {
            var json = JsonConvert.SerializeObject(obj, Formatting.Indented);
            File.WriteAllText(path, json);
        }
        catch
        {
            // ignored
        }
    }

    public static bool ExistsJson(string path)
    {
        // Returns false for an empty file, which is what CleanJson leaves behind.
        return File.Exists(path) && new FileInfo(path).Length > 0;
    }

    public static void CleanJson(string path)
    {
        if (!File.Exists(path)) return;
        // Empties the file rather than deleting it, so File.Exists stays true but ExistsJson
        // returns false.
        File.WriteAllText(path, string.Empty);
    }

    public static T? GetJson<T>(string path) where T : class
    {
        try
        {
            // Returns null for a missing file, unreadable JSON, or an empty file, which
            // deserializes to null.
            return !File.Exists(path) ? default : JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }
        catch (Exception ex)
        {
            return default;
        }
    }
    #endregion
}
