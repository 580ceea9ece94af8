/*
 * Holds two fixed lookup tables that pair a readable error description with its numeric code, one
 * in CMSErrorCodes and one in CMEErrorCodes. Both are filled once by the static constructor, and
 * code elsewhere reads the public arrays directly. Each row is a two-element string array with the
 * text at index 0 and the code at index 1. Nothing here searches the tables, so any lookup must
 * scan the rows and compare the code string.
 */
using System;

namespace EasyConnect.Communication.RALBETOModule
{
    /// <summary>
    /// Has no instance state, so creating an object gives nothing beyond what the static fields
    /// already offer.
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// Both fields are jagged arrays of rows shaped {description, code}, with the code kept as
        /// a decimal string rather than an int. CMSErrorCodes ends up with 86 rows and
        /// CMEErrorCodes with 60. The two tables reuse some of the same texts under different
        /// numbers, for example "SIM not inserted" is 310 in the CMS table and 10 in the CME table.
        /// A caller must therefore pick the table that matches the kind of error it received before
        /// matching a code.
        /// </summary>
        public static string[][] CMSErrorCodes,CMEErrorCodes;
        /// <summary>
        /// Empty instance constructor; the tables do not depend on it because the static
        /// constructor fills them.
        /// </summary>
        public ErrorCode()
        {

        }

        /// <summary>
        /// The runtime runs this once, before the first use of either static field, so readers
        /// always see both tables populated. It builds each table into the local errCode and then
        /// publishes it to its field.
        /// </summary>
        static ErrorCode()
        
        {
            // Rows are listed in ascending numeric order of their codes, but the codes are
            // strings, so they do not sort the same way as text. For example, "100" sorts before
            // "20" as a string. An ordered search over column 1 would need to parse the codes to
            // int first, while a linear scan with string equality works as is. The text "Invalid
            // parameter" appears twice, under 518 and 538, so a search by description returns
            // whichever row it reaches first.
            string[][] errCode = 
            {
                new string[]{"Unassigned number","1"},
                new string[]{"Operator determined barring","8"},
                new string[]{"Call bared","10"},
                new string[]{"Short message transfer rejected","21"},
                new string[]{"Destination out of service","27"},
                new string[]{"Unindentified subscriber","28"},
                new string[]{"Facility rejected","29"},
                new string[]{"Unknown subscriber","30"},
                new string[]{"Network out of order","38"},
                new string[]{"Temporary failure","41"},
                new string[]{"Congestion","42"},
                new string[]{"Recources unavailable","47"},
                new string[]{"Requested facility not subscribed","50"},
                new string[]{"Requested facility not implemented","69"},
                new string[]{"Invalid short message transfer reference value","81"},
                new string[]{"Invalid message unspecified","95"},
                new string[]{"Invalid mandatory information","96"},
                new string[]{"Message type non existent or not implemented","97"},
                new string[]{"Message not compatible with short message protocol","98"},
                new string[]{"Information element non-existent or not implemented","99"},
                new string[]{"Protocol error, unspecified","111"},
                new string[]{"Internetworking , unspecified","127"},
                new string[]{"Telematic internetworking not supported","128"},
                new string[]{"Short message type 0 not supported","129"},
                new string[]{"Cannot replace short message","130"},
                new string[]{"Unspecified TP-PID error","143"},
                new string[]{"Data code scheme not supported","144"},
                new string[]{"Message class not supportedr","145"},
                new string[]{"Unspecified TP-DCS error","159"},
                new string[]{"Command cannot be actioned","160"},
                new string[]{"Command unsupported","161"},
                new string[]{"Unspecified TP-Command error","175"},
                new string[]{"TPDU not supported","176"},
                new string[]{"SC busy","192"},
                new string[]{"No SC subscription","193"},
                new string[]{"SC System failure","194"},
                new string[]{"Invalid SME address","195"},
                new string[]{"Destination SME barred","196"},
                new string[]{"SM Rejected-Duplicate SM","197"},
                new string[]{"TP-VPF not supported","198"},
                new string[]{"TP-VP not supported","199"},
                new string[]{"D0 SIM RALBETO Storage full","208"},
                new string[]{"No RALBETO Storage capability in SIM","209"},
                new string[]{"Error in MS","210"},
                new string[]{"Memory capacity exceeded","211"},
                new string[]{"Sim application toolkit busy","212"},
                new string[]{"SIM data download error","213"},
                new string[]{"Unspecified error cause","255"},
                new string[]{"ME Failure","300"},
                new string[]{"RALBETO service of ME reserved","301"},
                new string[]{"Operation not allowed","302"},
                new string[]{"Operation not supported","303"},
                new string[]{"Invalid PDU mode parameter","304"},
                new string[]{"Invalid Text mode parameter","305"},
                new string[]{"SIM not inserted","310"},
                new string[]{"SIM PIN required","311"},
                new string[]{"PH-SIM PIN required","312"},
                new string[]{"SIM failure","313"},
                new string[]{"SIM busy","314"},
                new string[]{"SIM wrong","315"},
                new string[]{"SIM PUK required","316"},
                new string[]{"SIM PIN2 required","317"},
                new string[]{"SIM PUK2 required","318"},
                new string[]{"Memory failure","320"},
                new string[]{"Invalid memory index","321"},
                new string[]{"Memory full","322"},
                new string[]{"SMSC address unknown","330"},
                new string[]{"No network service","331"},
                new string[]{"Network timeout","332"},
                new string[]{"No +CNMA expected","340"},
                new string[]{"Unknown error","500"},
                new string[]{"User abort","512"},
                new string[]{"Unable to store","513"},
                new string[]{"Invalid Status","514"},
                new string[]{"Device busy or Invalid Character in string","515"},
                new string[]{"Invalid length","516"},
                new string[]{"Invalid character in PDU","517"},
                new string[]{"Invalid parameter","518"},
                new string[]{"Invalid length or character","519"},
                new string[]{"Invalid character in text","520"},
                new string[]{"Timer expired","521"},
                new string[]{"Operation temporary not allowed","522"},
                new string[]{"SIM not ready","532"},
                new string[]{"Cell Broadcast error unknown","534"},
                new string[]{"Protocol stack busy","535"},
                new string[]{"Invalid parameter","538"}
            };
            // Storing the reference here before errCode is reassigned is what keeps this table.
            // The later assignment points the local at a new array and leaves the one held by
            // CMSErrorCodes unchanged.
            CMSErrorCodes = errCode;

            // Builds the second table in the same {description, code} shape, with codes running
            // from "0" to "772".
            errCode = new string[][]
            {
                new string[]{"Phone failure","0"},
                new string[]{"No connection to phone","1"},
                new string[]{"Phone adapter link reserved","2"},
                new string[]{"Operation not allowed","3"},
                new string[]{"Operation not supported","4"},
                new string[]{"PH_SIM PIN required","5"},
                new string[]{"PH_FSIM PIN required","6"},
                new string[]{"PH_FSIM PUK required","7"},
                new string[]{"SIM not inserted","10"},
                new string[]{"SIM PIN required","11"},
                new string[]{"SIM PUK required","12"},
                new string[]{"SIM failure","13"},
                new string[]{"SIM busy","14"},
                new string[]{"SIM wrong","15"},
                new string[]{"Incorrect password","16"},
                new string[]{"SIM PIN2 required","17"},
                new string[]{"SIM PUK2 required","18"},
                new string[]{"Memory full","20"},
                new string[]{"Invalid index","21"},
                new string[]{"Not found","22"},
                new string[]{"Memory failure","23"},
                new string[]{"Text string too long","24"},
                new string[]{"Invalid characters in text string","25"},
                new string[]{"Dial string too long","26"},
                new string[]{"Invalid characters in dial string","27"},
                new string[]{"No network service","30"},
                new string[]{"Network timeout","31"},
                new string[]{"Network not allowed, emergency calls only","32"},
                new string[]{"Network personalization PIN required","40"},
                new string[]{"Network personalization PUK required","41"},
                new string[]{"Network subset personalization PIN required","42"},
                new string[]{"Network subset personalization PUK required","43"},
                new string[]{"Service provider personalization PIN required","44"},
                new string[]{"Service provider personalization PUK required","45"},
                new string[]{"Corporate personalization PIN required","46"},
                new string[]{"Corporate personalization PUK required","47"},
                new string[]{"PH-SIM PUK required","48"},
                new string[]{"Unknown error","100"},
                new string[]{"Illegal MS","103"},
                new string[]{"Illegal ME","106"},
                new string[]{"GPRS services not allowed","107"},
                new string[]{"PLMN not allowed","111"},
                new string[]{"Location area not allowed","112"},
                new string[]{"Roaming not allowed in this location area","113"},
                new string[]{"Operation temporary not allowed","126"},
                new string[]{"Service operation not supported","132"},
                new string[]{"Requested service option not subscribed","133"},
                new string[]{"Service option temporary out of order","134"},
                new string[]{"Unspecified GPRS error","148"},
                new string[]{"PDP authentication failure","149"},
                new string[]{"Invalid mobile class","150"},
                new string[]{"Operation temporarily not allowed","256"},
                new string[]{"Call barred","257"},
                new string[]{"Phone is busy","258"},
                new string[]{"User abort","259"},
                new string[]{"Invalid dial string","260"},
                new string[]{"SS not executed","261"},
                new string[]{"SIM Blocked","262"},
                new string[]{"Invalid block","263"},
                new string[]{"SIM powered down","772"}
            };

            // Publishes the second table. After this, neither field is written again by the code
            // shown, so both keep the arrays built here.
            CMEErrorCodes = errCode;
        }
    }
}
