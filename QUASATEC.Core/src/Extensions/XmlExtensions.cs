/*
 * Reads an XML element's inner XML into a DataSet and returns its first table; null or blank input
 * gives null, and any failure while reading is logged to a file through LogHelper and also gives
 * null.
 */
using System.Data;
using System.Reflection;
using System.Xml;
using QUASATEC.Core.Logging.FileLog;

namespace QUASATEC.Core.Extensions;

public static class XmlExtensions
{
    public static DataTable ToDataTable(this XmlElement data)
    {
        try
        {
            if (data == null) return null;
            if (string.IsNullOrWhiteSpace(data.InnerXml)) return null;
            StringReader reader = new StringReader(data.InnerXml);
            DataSet ds = new DataSet();
            ds.ReadXml(reader);
            return ds.Tables[0];
        }
        catch (Exception ex)
        {
            LogHelper.WriteFileLog(MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, $"Hata: {ex.StackTrace}");
            return null;
        }
    }
}
