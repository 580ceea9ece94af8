/*
 * Static, process-wide callback slots through which non-UI code reaches the user interface and
 * version checks; each callback returns a bool.
 */
using EasyConnect.GlobalData;

namespace EasyConnect.AppWrapper
{
    public class CallbackDefinitions
    {
        //User Notification
        public delegate bool DisplayMessageBoxCallbackUI(NotifyMsgParams msgParams);
        /// <summary>
        /// Null until assigned, so invoking it directly before then throws NullReferenceException.
        /// </summary>
        public static DisplayMessageBoxCallbackUI notifyMsgCallback;

        //StatusUpdate
        public delegate bool InvokeUICallbackUI(UICallbackParams uiParams);
        public static InvokeUICallbackUI invokeUIFormCallback;

        //CoAP
        public delegate bool DCCPCheckCallback(DCCPVersionChkParams verChkParams);
        public static DCCPCheckCallback dccpCheckCallback;
    }
}
