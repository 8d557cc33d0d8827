/*
 * Holds the name, runtime value and type text of one logged parameter.
 */
namespace QUASATEC.Core.Logging
{
    public class LogParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public string Type { get; set; }
    }
}
