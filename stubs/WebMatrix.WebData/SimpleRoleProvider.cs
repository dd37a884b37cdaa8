// Stand-in for WebMatrix.WebData's SimpleRoleProvider: the RoleProvider that config names for
// System.Web.Security.Roles, over the role tables that WebSecurity creates; users are found by
// user name in the user table that WebSecurity was initialized with.
using System;
using System.Linq;
using System.Web.Security;

namespace WebMatrix.WebData
{
    public class SimpleRoleProvider : RoleProvider
    {
        public override bool RoleExists(string roleName)
        {
            using (var db = WebSecurity.Open())
            {
                return db.QueryValue("SELECT RoleId FROM Roles WHERE RoleName = @0", roleName) != null;
            }
        }

        public override void CreateRole(string roleName)
        {
            using (var db = WebSecurity.Open())
            {
                db.Execute("INSERT INTO Roles (RoleName) VALUES (@0)", roleName);
            }
        }

        public override string[] GetRolesForUser(string username)
        {
            using (var db = WebSecurity.Open())
            {
                // Mono's Query gives null, not an empty list, when no row matches.
                var rows = db.Query("SELECT r.RoleName FROM Roles r JOIN UsersInRoles ur ON ur.RoleId = r.RoleId WHERE ur.UserId = @0",
                    WebSecurity.GetUserId(username)) ?? Enumerable.Empty<object>();
                return rows.Select(row => (string)((dynamic)row).RoleName).ToArray();
            }
        }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            using (var db = WebSecurity.Open())
            {
                foreach (var username in usernames)
                    foreach (var roleName in roleNames)
                        db.Execute("INSERT INTO UsersInRoles (UserId, RoleId) SELECT @0, RoleId FROM Roles WHERE RoleName = @1",
                            WebSecurity.GetUserId(username), roleName);
            }
        }

        public override string ApplicationName { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames) { throw new NotSupportedException(); }
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) { throw new NotSupportedException(); }
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) { throw new NotSupportedException(); }
        /// <summary>
        /// GetAllRoles, GetUsersInRole and IsUserInRole throw in this stub, while WebMatrix's
        /// SimpleRoleProvider answers them from its role tables.
        /// </summary>
        public override string[] GetAllRoles() { throw new NotSupportedException(); }
        public override string[] GetUsersInRole(string roleName) { throw new NotSupportedException(); }
        public override bool IsUserInRole(string username, string roleName) { throw new NotSupportedException(); }
    }
}
