/*
 * Holds a user's name, password and numeric type, and the constructor settles the type from the
 * name when it is given as -1.
 */
using System;


namespace EasyConnect.UserMgmt
{
    class User
    {
        public String username;
        private String passwrd;
        public int type;
        public int userid = 0;


        public User(String userName, String password, int typ)
        {
            username = userName;
            passwrd = password;

            type = typ;
            switch (type)
            {
                // With -1, "Admin" becomes 0, "User" becomes 2 and any other name keeps -1; values
                // other than -1, such as 5, are kept unchanged.
                case -1:
                    if (username == "Admin")
                    {
                        type = 0;
                    }
                    else if (username == "User")
                    {
                        type = 2;

                    }
                    break;
                case 0:
                    type = 0;
                    break;
                case 1:
                    type = 1;
                    break;
                case 2:
                    type = 2;
                    break;
            }
        }
    }
}
