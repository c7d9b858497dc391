/*
 * Declares a datapile whose single method returns an IDatapileTransaction to work through.
 */
namespace Common.Connection
{
    public interface IDatapile
    {
        IDatapileTransaction transaction();
    }
}
