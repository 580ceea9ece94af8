/*
 * Holds one user account: name, password, description, id, the RoleClass that sets the user's
 * feature rights, and a flag that marks a required password change.
 */
using System;

namespace EasyConnect.UserManagement.Entity
{
    public class UserClass
    {
        private int userID = 0;
        private String userName = "";
        private String password = "";
        private RoleClass userRole = null;
        private String userDesc = "";
        public Boolean changePassword = false;

        /// <summary>
        /// With no arguments the user is named "Admin" with password "Admin", and has id 0 and no
        /// role.
        /// </summary>
        public UserClass()
        {
            UserName = "Admin";
            Password = "Admin";
        }
        /// <summary>
        /// With this constructor the password stays an empty string.
        /// </summary>
        public UserClass(String username, RoleClass role, String desc)
        {
            this.UserName = username;
            this.userRole = role;
            this.userDesc = desc;
        }

        public UserClass(String username,String password, RoleClass role, String desc)
        {
            this.UserName = username;
            this.Password = password;
            this.userRole = role;
            this.userDesc = desc;
        }

        public int UserID
        {
            set { userID = value; }
            get { return userID; }
        }

        public String UserName
        {
            set { userName = value; }
            get { return userName; }
        }

        public String UserDesc
        {
            set { userDesc = value; }
            get { return userDesc; }
        }

        public String Password
        {
            set { password = value; }
            get { return password; }
        }

        public RoleClass UserRole
        {
            set { userRole = value; }
            get { return userRole; }
        }
    }
}
