/*
 * Declares an empty class that holds no members, state or behavior.
 */
namespace Tortebex.Framework.Common
{
    public class LogExceptionToEventLog 
    {
    }
}
