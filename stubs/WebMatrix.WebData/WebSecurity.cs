// Stand-in for WebMatrix.WebData's WebSecurity, which neither NuGet nor Debian serves: only the
// members that the seed calls, over the database of a named connection string through Mono's
// WebMatrix.Data (Debian), which opens it with its providerName and binds @0, @1... as parameters.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Helpers;
using WebMatrix.Data;

namespace WebMatrix.WebData
{
    public static class WebSecurity
    {
        internal static string ConnectionStringName;
        internal static string UserTableName;
        internal static string UserIdColumn;
        internal static string UserNameColumn;

        public static void InitializeDatabaseConnection(string connectionStringName, string userTableName, string userIdColumn, string userNameColumn, bool autoCreateTables)
        {
            ConnectionStringName = connectionStringName;
            UserTableName = userTableName;
            UserIdColumn = userIdColumn;
            UserNameColumn = userNameColumn;
            if (!autoCreateTables) return;
            using (var db = Open())
            {
                db.Execute("CREATE TABLE IF NOT EXISTS Membership (UserId INTEGER PRIMARY KEY, Password TEXT NOT NULL)");
                db.Execute("CREATE TABLE IF NOT EXISTS Roles (RoleId INTEGER PRIMARY KEY AUTOINCREMENT, RoleName TEXT NOT NULL UNIQUE)");
                db.Execute("CREATE TABLE IF NOT EXISTS UsersInRoles (UserId INTEGER NOT NULL, RoleId INTEGER NOT NULL, PRIMARY KEY (UserId, RoleId))");
            }
        }

        internal static Database Open()
        {
            return Database.Open(ConnectionStringName);
        }

        public static bool UserExists(string userName)
        {
            return GetUserId(userName) != -1;
        }

        public static int GetUserId(string userName)
        {
            using (var db = Open())
            {
                var id = db.QueryValue("SELECT " + UserIdColumn + " FROM " + UserTableName + " WHERE " + UserNameColumn + " = @0", userName);
                return id == null ? -1 : System.Convert.ToInt32(id);
            }
        }

        /// <summary>
        /// One user row (the user name and each property of propertyValues in the column of its
        /// name) and one account row holding a salted hash of the password.
        /// </summary>
        public static void CreateUserAndAccount(string userName, string password, object propertyValues = null)
        {
            var columns = new List<string> { UserNameColumn };
            var values = new List<object> { userName };
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(propertyValues ?? new object()))
            {
                columns.Add(property.Name);
                values.Add(property.GetValue(propertyValues));
            }
            using (var db = Open())
            {
                db.Execute("INSERT INTO " + UserTableName + " (" + string.Join(", ", columns) + ") VALUES ("
                    + string.Join(", ", columns.Select((column, i) => "@" + i)) + ")", values.ToArray());
                db.Execute("INSERT INTO Membership (UserId, Password) VALUES (@0, @1)", GetUserId(userName), Crypto.HashPassword(password));
            }
        }
    }
}
