/*
 * Holds a logged method's name and its parameter values.
 */
namespace QUASATEC.Core.Logging
{
    public class LogDetail
    {
        public string MethodName { get; set; }
        public List<LogParameter> LogParameters { get; set; }
    }
}
