namespace Microsoft.JScript
{
    /// <summary>
    /// Both types are empty.
    /// </summary>
    public class DateObject
    {

    }

    public class DatePrototype
    {
    }
}
