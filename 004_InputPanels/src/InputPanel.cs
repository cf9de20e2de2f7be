using System.ComponentModel;
using System.Windows;

namespace InputPanels
{
	/// <summary>
	/// The shift key's states, stepped through in this order; EOF marks the wrap back to Off.
	/// </summary>
	public enum ShiftState
	{
		Off,
		On,
		Lock,
		EOF
	}

	/// <summary>
	/// An on-screen input panel that a window shows and hides.
	/// </summary>
	public interface IInputPanel
	{
		void Detach();
		void Show();
		void Hide();
	}

	/// <summary>
	/// A window that can show an input panel for its fields.
	/// </summary>
	public interface IOpenInputPanel
	{
		void ShowInputPanel(IInputPanel panel);
		void HideInputPanel(IInputPanel panel);
		bool Focus();
		event RoutedEventHandler GotFocus;
		event CancelEventHandler Closing;
	}

	/// <summary>
	/// Settings of the input panels.
	/// </summary>
	public static class Options
	{
		/// <summary>
		/// Whether marked fields open the on-screen keyboard.
		/// </summary>
		public static bool Enabled { get; set; }
	}
}
