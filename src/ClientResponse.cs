/*
 * Holds the rows returned by one stored procedure call, as a DataTable.
 */
using System.Data;

namespace domain.client
{
    public class ClientResponse : DataTable
    {
    }
}
