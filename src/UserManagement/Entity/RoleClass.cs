/*
 * Describes a role: its id, name, description, and a dictionary of FeatureClass entries keyed by
 * name that records which features the role enables and with what permission. The field
 * initializer gives every instance its own default feature list before any constructor runs.
 * Constructors that take a dictionary replace that list with the caller's own object rather than a
 * copy. The "Administrator" constructor turns on every feature with ReadWrite permission, and the
 * getValueOf pair converts between a flag and the numbers 1 and 0.
 */
using System;
using System.Windows.Forms;
using EasyConnect.UserManagement.DBMgmt;
using EasyConnect.UserManagement.Entity;
using System.Collections.Generic;

namespace EasyConnect.UserManagement.Entity
{
    public class RoleClass
    {
        private int roleID = 0;
        private String roleName = "";
        private String roleDesc = "";
        
        /// <summary>
        /// This initializer runs before every constructor body, so each role starts with all 19
        /// features disabled unless a constructor replaces the dictionary.
        /// </summary>
        public  Dictionary<String,FeatureClass> featureStatusCollection = EcConnectFeatureList.getDefFeatureList();

        public RoleClass()
        {
        }
        public RoleClass(int roleid,String rolename,String desc)
        {
            this.RoleID = roleid;
            this.RoleName = rolename;
            this.RoleDesc = desc;
        }

        public RoleClass(int roleid, String rolename, Dictionary<String, FeatureClass> featureStatus, String desc)
        {
            this.RoleID = roleid;
            this.RoleName = rolename;
            this.featureStatusCollection = featureStatus;
            this.RoleDesc = desc;
        }

        /// <summary>
        /// Any type other than "Administrator" leaves id 0, an empty name and description, and the
        /// default features. A null type throws NullReferenceException at the Equals call.
        /// </summary>
        public RoleClass(String type)
        {
            if (type.Equals("Administrator"))
            {
                roleName = "Administrator";
                this.RoleDesc = "Administrator Privileges";
                this.RoleID = 1;
                featureStatusCollection = EcConnectFeatureList.getDefFeatureList();
                foreach (FeatureClass feature in featureStatusCollection.Values)
                {
                    feature.FeatureEnable = true;
                    // PermissionClass(4) resolves to the name "ReadWrite".
                    feature.FeaturePermission = new PermissionClass(4);
                    feature.Status = 1;
                }
            }
        }

        public RoleClass(Dictionary<String,FeatureClass> featureStatus)
        {
            this.featureStatusCollection = featureStatus;
        }
        public int RoleID
        {
            set { roleID = value; }
            get { return roleID; }
        }

        public String RoleName
        {
            set { roleName = value; }
            get { return roleName; }
        }

        public String RoleDesc
        {
            set { roleDesc = value; }
            get { return roleDesc; }
        }

        /// <summary>
        /// Maps true to 1 and false to 0, the reverse of the overload below.
        /// </summary>
        public int getValueOf(Boolean bolVal)
        {
            int val = 0;
            if (bolVal)
            {
                val = 1;
            }
            return val;
        }

        /// <summary>
        /// Only 1 maps to true; 0, 2 or any other value gives false.
        /// </summary>
        public Boolean getValueOf(int intVal)
        {
            Boolean val = false;
            if (intVal == 1)
            {
                val = true;
            }
            return val;
        }
    }
}
