/*
 * Runs a batch of stored procedure calls over one PostgreSQL connection taken from the "cuenta"
 * connection string. Each petition becomes one call, and the result rows come back as one table
 * per petition, in petition order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Npgsql;

namespace domain.client
{
    public class ClientRequest
    {
        public List<Petition> petitions { get; set; }

        public class Petition
        {
            public List<ItemPetition> items { get; set; }

            public class ItemPetition
            {
                public string name { get; set; }
                public object value { get; set; }
            }
        }

        public List<ClientResponse> Execute()
        {
            var responses = new List<ClientResponse>();
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["cuenta"].ConnectionString))
            {
                connection.Open();
                foreach (var petition in petitions)
                {
                    // Each petition gets its own command on the shared open connection. Its items
                    // supply both the procedure name and the parameters.
                    var command = new NpgsqlCommand { Connection = connection, CommandType = CommandType.StoredProcedure };
                    foreach (var item in petition.items)
                    {
                        // An item named "script" sets the procedure to call, and if several appear
                        // the last one wins. Every other item becomes a named parameter, with null
                        // sent as DBNull.
                        if (item.name == "script")
                            command.CommandText = item.value.ToString();
                        else
                            command.Parameters.AddWithValue(item.name, item.value ?? DBNull.Value);
                    }
                    var response = new ClientResponse();
                    // The reader is disposed before the next petition runs on the same connection.
                    using (var reader = command.ExecuteReader())
                    {
                        response.Load(reader);
                    }
                    responses.Add(response);
                }
            }
            return responses;
        }
    }
}
