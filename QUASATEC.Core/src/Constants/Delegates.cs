/*
 * Holds a global, settable callback that receives a user id and reports whether that user may
 * proceed.
 */
namespace QUASATEC.Core.Constants;

public class Delegates
{
    public delegate bool ControlUserStatusDelegate(int id);

    public static ControlUserStatusDelegate ControlUserStatus { get; set; }
}
