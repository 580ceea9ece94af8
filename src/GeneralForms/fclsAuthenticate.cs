using EasyConnect.Communication.DCCP;

namespace EasyConnect.GeneralForms
{
    /// <summary>
    /// The device sign-in dialog the communication forms open: the credential check of
    /// fclsAuthenticateRoute under the name its callers use, with the same shared userNAme and
    /// password.
    /// </summary>
    public class fclsAuthenticate : fclsAuthenticateRoute
    {
        public fclsAuthenticate(ConnectionSettings conSett)
            : base(conSett)
        {
        }
    }
}
