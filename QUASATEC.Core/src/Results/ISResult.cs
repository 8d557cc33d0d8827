/*
 * Read-only result contracts: a success flag and message, plus covariant typed data.
 */
namespace QUASATEC.Core.Results;

public interface ISResult
{
    bool Status { get; }
    string Message { get; }
}

public interface ISResult<out T> : ISResult
{
    T Data { get; }
}
