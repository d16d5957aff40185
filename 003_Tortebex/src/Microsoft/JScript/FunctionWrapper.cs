/*
 * Declares an empty type with no members, state or behavior.
 */
namespace Microsoft.JScript
{
    public class FunctionWrapper
    {
    }
}
