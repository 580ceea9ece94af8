/*
 * Holds a file name and start and end dates, each split into day, month and year integers.
 */
namespace EasyConnect.Communication.DCCP
{
    class CIPLogSettingsParameter:CommnSettingsParameter
    {
    
        internal string FileName;
        internal int startDay;
        internal int startMonth;
        internal int startYear;
        internal int endDay;
        internal int endMonth;
        internal int endYear;
    }
}
