/*
 * Declares a transaction whose lookup, insert and ensure each take a schema, a table and a
 * column-to-value dictionary and return a DatapileIdRef, plus a commit call.
 */
using System.Collections.Generic;

namespace Common.Connection
{
    public interface IDatapileTransaction
    {
        DatapileIdRef lookup(string schema, string table, Dictionary<string, object> dictionary);

        DatapileIdRef insert(string schema, string table, Dictionary<string, object> dictionary);

        DatapileIdRef ensure(string schema, string table, Dictionary<string, object> dictionary);

        void commit();
    }
}
