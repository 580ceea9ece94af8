/*
 * Decides whether a converter model needs a license. A fixed set of models across the S900, S1000,
 * S2000, S2100 and S3000 series returns true, and every other ConverterList value, NULL included,
 * returns false.
 */
namespace EasyConnect.GlobalData
{
    static class licenseRequired
    {
        internal static bool isLicenseReqd(ConverterList convList)
        {
            // The stacked case labels all fall through to one return true, so a model that needs a
            // license is added as another label above it. SYNC3000S12R2F2, for example, is not
            // listed and returns false.
            switch (convList)
            {
                //S1000 series
                case ConverterList.SYNC211:
                case ConverterList.SYNC221:
                case ConverterList.SYNC241:
                case ConverterList.SYNC261:
                case ConverterList.SYNC1811:
                case ConverterList.SYNC1911:

                //S2000 series
                case ConverterList.SYNC2000S2R1:
                case ConverterList.SYNC2000S4R2:
                case ConverterList.SYNC2000S6F1:
                case ConverterList.SYNC2000S6R1:

                //S2100 series
                case ConverterList.SYNC2101:
                case ConverterList.SYNC2111:

                //S3000 series
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:

                //S900 series
                case ConverterList.SYNC941:
                case ConverterList.SYNC943:
                    return true;

                default:
                    return false;
            }
        }
    }
}
