// Part of the SQLite glue for EF6, named in config (entityFramework codeConfigurationType):
// registers the SQLite MigrationSqlGenerator, and replaces last_rows_affected(), which EF's SQLite
// provider emits after an insert but which only SQLite.Interop has, with SQLite's changes().
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Interception;

namespace SQLiteEF6
{
    public class SQLiteDbConfiguration : DbConfiguration
    {
        public SQLiteDbConfiguration()
        {
            SetMigrationSqlGenerator("System.Data.SQLite", () => new SQLiteMigrationSqlGenerator());
            AddInterceptor(new ChangesInterceptor());
        }

        private class ChangesInterceptor : DbCommandInterceptor
        {
            public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
            {
                Replace(command);
            }

            public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
            {
                Replace(command);
            }

            public override void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
            {
                Replace(command);
            }

            private static void Replace(DbCommand command)
            {
                command.CommandText = command.CommandText.Replace("last_rows_affected()", "changes()");
            }
        }
    }
}
