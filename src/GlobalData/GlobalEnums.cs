/*
 * Shared enumerations: whether access goes through an API or a tunnel, and numeric codes for basic
 * element types.
 */
namespace EasyConnect.GlobalData
{
	public enum API_TYPE : int
	{
		API = 0,
		TUNNEL = 1,
	}

	public enum BasicTypes : int
	{
		DIGITAL_INPUT = 1,
		ANALOG_INPUT = 2,
		DIGITAL_OUTPUT = 3,
		ANALOG_OUTPUT = 4,
		COUNTERS = 5,
		BIT_STRING = 6,
		PARAMETER = 7,
		DIRECTORY = 8,
		REFERENCE = 9,
		STRING = 10,
		BIT_STRING_OUTPUT = 11,
		COMPOSITE_INPUT = 12,
		STRING_OUTPUT = 13,
		COMPOSITE_OUTPUT = 14,
		NOT_DEFINED = 15,
		NULL = 16,
	}
}
