/*
 * Names the three datapile operations INSERT, LOOKUP and ENSURE, matching IDatapileTransaction's
 * row methods by name.
 */
namespace Common.Connection
{
    public enum DatapileOperation
    {
        INSERT,
        LOOKUP,
        ENSURE
    }
}
