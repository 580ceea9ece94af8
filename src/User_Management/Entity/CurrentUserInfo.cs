/*
 * Holds a reference to one UserClass; User stays null until it is assigned.
 */
using EasyConnect.UserManagement.Entity;

namespace EasyConnect.User_Management.Entity 
{
    class CurrentUserInfo
    {
        private UserClass user;
        public UserClass User
        {
            get { return user; }
            set { user = value; }
        }

    }
}
