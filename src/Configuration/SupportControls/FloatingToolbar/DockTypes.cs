/*
 * Defines floating-toolbar docking types: bit-flag sets of allowed borders and locations, a
 * single-valued DockLocation, a struct holding a control's container, splitter and earlier layout
 * values, and the IFloaty interface.
 */
namespace EasyConnect.Configuration.SupportControls.FloatingToolbar
{
	[System.Flags]
	public enum AllowedBorders : int
	{
		None = 0,
		Top = 1,
		Left = 2,
		Bottom = 4,
		Right = 8,
		/// <summary>
		/// Equals Top | Left | Bottom | Right.
		/// </summary>
		All = 15,
	}

	[System.Flags]
	public enum AllowedDockLocation : byte
	{
		Top = 1,
		Left = 2,
		Bottom = 4,
		Right = 8,
		Floating = 16,
	}

	/// <summary>
	/// Values are sequential, not bits, so a DockLocation names one spot and cannot be combined.
	/// </summary>
	public enum DockLocation : byte
	{
		Top = 1,
		Left = 2,
		Bottom = 3,
		Right = 4,
		Floating = 5,
	}

	internal struct DockState
	{
		public System.Windows.Forms.ScrollableControl Container;
		public System.Windows.Forms.Control Handle;
		public System.Windows.Forms.Splitter Splitter;
		public System.Windows.Forms.Control OrgDockingParent;
		public System.Windows.Forms.Control OrgDockHost;
		public System.Windows.Forms.DockStyle OrgDockStyle;
		public System.Drawing.Rectangle OrgBounds;
	}

	public interface IFloaty
	{
		void Show();
		void Hide();
		string Text { get; set; }
		bool DockOnHostOnly { get; set; }
		bool DockOnInside { get; set; }
		event System.EventHandler Docking;
	}
}
