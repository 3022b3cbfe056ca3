using System.Collections.Generic;

namespace melveLia.UI.FacileCanvas
{
	/// <summary>
	/// Enumeration of categories of messages that can be passed to a HitTester.
	/// </summary>
	public enum Message
	{
		None,
		MouseEnter,
		MouseLeave,
		MouseMove,
		MouseDown,
		MouseUp,
		MouseDoubleClick,
		MouseWheel,
		KeyDown,
		KeyUp,
		KeyPress,
	}

	/// <summary>
	/// List of design types a gadget can maintain depending on the
	/// current interaction state.
	/// </summary>
	public enum DesignState
	{
		/// <summary>
		/// Design for standard mode.
		/// </summary>
		Normal,
		/// <summary>
		/// Design for tracking mode.
		/// </summary>
		Hover,
		/// <summary>
		/// Design for checked mode.
		/// </summary>
		Checked,
		/// <summary>
		/// Design for tracking + checked mode.
		/// </summary>
		HoverChecked,
		/// <summary>
		/// Design for disabled mode.
		/// </summary>
		Disabled,
	}

	/// <summary>
	/// List of parameters relevant to a design.
	/// </summary>
	public enum DesignParam
	{
        /// <summary>
        /// Unknown is the first member, so it is the default value of a DesignParam.
        /// </summary>
        Unknown,
        Background,
        Foreground,
        Outline,
        Shadow,
        Text,
        OutlineSize,
        OutlineDashStyle,
    }
}
