namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// DCCP 대상 설정 파일 설정을 위한 파라메터 클래스
    /// </summary>
    internal class UpdateSettingsParameter : CommnSettingsParameter 
    {
        /// <summary>
        /// DCCP 파일 대상 파일 사용여부
        /// </summary>
        internal bool dccpFlag = false;

        /// <summary>
        /// GPC 파일 대상 파일 사용여부
        /// </summary>
        internal bool gpcFlag = false;


        /// <summary>
        /// KSGLS 파일 대상 파일 사용여부
        /// </summary>
        internal bool ksglsChecked = false;

        /// <summary>
        /// DCCP 대상 파일 이름
        /// </summary>
        internal string dccpFileName = string.Empty;


        /// <summary>
        /// GPC 대상 파일 이름
        /// </summary>
        internal string gpcFileName = string.Empty;


        /// <summary>
        /// KSGLS 대상 파일 이름
        /// </summary>
        internal string ksglsFileName = string.Empty;

        /// <summary>
        /// ok  버튼을 눌렀는가 여부
        /// </summary>
        internal bool isClickedOK = false;
    



       
    }
}
