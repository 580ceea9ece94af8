/*
 * Declares four void delegate types for callbacks that carry diagnostic text, a tree element key,
 * or a progress value with a status message.
 */
namespace EasyConnect.Communication.DCCP
{
	internal delegate void ShowDiagnostics(int chNum, string diagValue);
	internal delegate void refreshTree(string elementKey);
	internal delegate void updateListMeth(string diagValue);
	internal delegate void updateStatusStrip(int value, string statusMsg);
}
