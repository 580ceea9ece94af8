/*
 * Declares a parameterless void delegate type for callbacks that take no data.
 */
namespace EasyConnect.Communication
{
	internal delegate void ChangeButtonName();
}
