using System.Collections.Generic;
using JALVIREN.KUGI2015.Domain;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JALVIREN.KUGI2015.Tests
{
    /// <summary>
    /// Runs plain SQL through the program's own session scope, for rows that no operation creates.
    /// </summary>
    public static class Db
    {
        public static void Execute(params string[] statements)
        {
            using (var scope = new SessionScope())
            {
                foreach (var sql in statements)
                    scope.Session.CreateSQLQuery(sql).ExecuteUpdate();
            }
        }

        public static IList<object> Column(string sql)
        {
            using (var scope = new SessionScope())
                return scope.Session.CreateSQLQuery(sql).List<object>();
        }
    }
}
