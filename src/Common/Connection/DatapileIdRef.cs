namespace Common.Connection
{
    /// <summary>
    /// Reference to a datapile row returned by IDatapileTransaction; nothing implements a datapile here.
    /// </summary>
    public class DatapileIdRef
    {
    }
}
