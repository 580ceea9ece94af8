/*
 * Defines a user entry that sits under a parent node. Its initialize, save and existence-check
 * methods do nothing or return false here. A helper finds a free user number among the entry's
 * sibling nodes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using EasyConnect;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class SecureAuthUser : GenericObject
    {
        public int secureUserNo = 0;

        public virtual void InitializeParameters()
        {
            ;
        }

        public virtual void Save(GenericObject parent, bool isModify)
        {
            ;
        }

        /// <summary>
        /// Tries 1, 2, 3 and so on, rescanning every sibling for each candidate. It returns the
        /// first number that no SecureAuthUser sibling holds as its AUTHUSRNUM text; siblings
        /// holding 1, 2 and 4 give 3.
        /// </summary>
        public virtual int GetNextUserNumber()
        {
            int userNo = 0;

            bool condRes = true;
            while(condRes)
            {
                ++userNo;
                condRes = false;                
                foreach (GenericObject smat in Parent.ChildList)
                {
                    if (smat is SecureAuthUser && (smat as SecureAuthUser).Parameters.Contains("AUTHUSRNUM"))
                    {
                        if (smat is SecureAuthUser && ((smat as SecureAuthUser).Parameters["AUTHUSRNUM"] as Parameter).CellValue == userNo.ToString())
                        {
                            condRes = true;
                            break;
                        }
                    }
                }
            }
            
            return userNo;
        }

        public virtual bool isUserNumExists()
        {
            return false;
        }

    }
}
