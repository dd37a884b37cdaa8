// Part of the SQLite glue for EF6 that no served package gives: System.Data.SQLite.EF6 ships no
// MigrationSqlGenerator. This one writes SQLite for just the operations that this model's
// automatic migrations emit: tables (with their foreign keys, which SQLite cannot add to an
// existing table), indexes, and the history rows.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Linq;

namespace SQLiteEF6
{
    public class SQLiteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            ProviderManifest = DbConfiguration.DependencyResolver.GetService<DbProviderServices>("System.Data.SQLite").GetProviderManifest(providerManifestToken);
            var operations = migrationOperations.ToList();
            var foreignKeys = operations.OfType<AddForeignKeyOperation>().ToList();
            foreach (var operation in operations)
            {
                // Where EF's SQL Server generator covers every MigrationOperation, this one yields
                // SQL only for new tables, indexes and history inserts, skips each foreign key
                // folded into its table's CREATE TABLE, and throws NotSupportedException for
                // anything else, such as a dropped or altered column.
                if (operation is CreateTableOperation table)
                    yield return Statement(CreateTable(table, foreignKeys.Where(fk => fk.DependentTable == table.Name)));
                else if (operation is CreateIndexOperation index)
                    yield return Statement((index.IsUnique ? "CREATE UNIQUE INDEX " : "CREATE INDEX ")
                        + Quote(Name(index.Table) + "_" + index.Name) + " ON " + Quote(index.Table) + " (" + Columns(index.Columns) + ")");
                else if (operation is HistoryOperation history)
                    foreach (DbInsertCommandTree insert in history.CommandTrees)
                        yield return Statement(Insert(insert));
                else if (!(operation is AddForeignKeyOperation fk && operations.OfType<CreateTableOperation>().Any(t => t.Name == fk.DependentTable)))
                    throw new NotSupportedException(operation.GetType().Name + " is not supported for SQLite.");
            }
        }

        private string CreateTable(CreateTableOperation table, IEnumerable<AddForeignKeyOperation> foreignKeys)
        {
            var key = table.PrimaryKey.Columns;
            var identity = key.Count == 1 && table.Columns.Single(c => c.Name == key[0]).IsIdentity;
            var lines = table.Columns.Select(c => Quote(c.Name) + " "
                + (identity && c.Name == key[0] ? "INTEGER PRIMARY KEY AUTOINCREMENT"
                    : (c.StoreType ?? ProviderManifest.GetStoreType(c.TypeUsage).EdmType.Name) + (c.IsNullable == false ? " NOT NULL" : ""))).ToList();
            if (!identity)
                lines.Add("PRIMARY KEY (" + Columns(key) + ")");
            lines.AddRange(foreignKeys.Select(fk => "FOREIGN KEY (" + Columns(fk.DependentColumns) + ") REFERENCES "
                + Quote(fk.PrincipalTable) + " (" + Columns(fk.PrincipalColumns) + ")" + (fk.CascadeDelete ? " ON DELETE CASCADE" : "")));
            return "CREATE TABLE " + Quote(table.Name) + " (\n    " + string.Join(",\n    ", lines) + "\n)";
        }

        private static string Insert(DbInsertCommandTree insert)
        {
            var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
            return "INSERT INTO " + Quote(((DbScanExpression)insert.Target.Expression).Target.Table)
                + " (" + string.Join(", ", clauses.Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name))) + ") VALUES ("
                + string.Join(", ", clauses.Select(c => Literal(((DbConstantExpression)c.Value).Value))) + ")";
        }

        private static string Literal(object value)
        {
            return value is byte[] bytes
                ? "X'" + BitConverter.ToString(bytes).Replace("-", "") + "'"
                : "'" + value.ToString().Replace("'", "''") + "'";
        }

        private static MigrationStatement Statement(string sql)
        {
            return new MigrationStatement { Sql = sql };
        }

        private static string Columns(IEnumerable<string> names)
        {
            return string.Join(", ", names.Select(Quote));
        }

        private static string Name(string name)
        {
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        private static string Quote(string name)
        {
            return "\"" + Name(name) + "\"";
        }
    }
}
