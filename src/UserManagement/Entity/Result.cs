/*
 * Holds a numeric result ID paired with a message string, exposed through plain get/set properties
 * that store values unchanged.
 */
namespace EasyConnect.UserManagement.Entity
{
    public class Result
    {
        private int resultID;
        private string message;

        /// <summary>
        /// Until assigned, ResultID reads as 0 and Message as null, the default values of their
        /// backing fields.
        /// </summary>
        public int ResultID
        {
            get
            {
                return resultID;
            }
            set
            {
                resultID = value;
            }
        }
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
    }
}
