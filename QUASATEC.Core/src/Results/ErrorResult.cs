/*
 * Result whose Status is always false. It can carry data and a message, and Data is default(T)
 * when omitted.
 */
namespace QUASATEC.Core.Results;

public class ErrorResult<T> : SResult<T>
{
    public ErrorResult() : base(false, default)
    {
    }

    public ErrorResult(string message) : base(false, default, message)
    {
    }

    public ErrorResult(T data) : base(false, data)
    {
    }

    public ErrorResult(T data, string message) : base(false, data, message)
    {
    }
}
