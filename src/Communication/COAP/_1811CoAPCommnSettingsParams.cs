/*
 * Holds one CoAP request's settings: function and operation kind, URL, payload and file name,
 * either all set together or filled field by field.
 */
using System;
using System.Windows.Forms;

using EasyConnect.GlobalData;
namespace EasyConnect.Communication.COAP
{
    public class _1811CoAPCommnSettingsParams
    {
        public Func_Type fucnType = Func_Type.NONE;
        public Operation_Type operationType = Operation_Type.NONE;
        public string URL = String.Empty;
        /// <summary>
        /// Null unless supplied; the constructor stores the caller's array reference without
        /// copying.
        /// </summary>
        public byte[] buffer;
        public string fileName;

        public _1811CoAPCommnSettingsParams() { }

         public _1811CoAPCommnSettingsParams(Func_Type funType, Operation_Type operation, string url, byte[] buff, string filename)
        {
            fucnType = funType;
            operationType = operation;
            URL = url;
            buffer = buff;
            fileName = filename; 
        }
    }
}
