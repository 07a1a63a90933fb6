// Plain stand-in for the Rewired input device layer: no devices are read. It tells how many
// joysticks are connected and which type of controller was used last; the host (example, tests)
// connects joysticks and uses controllers through its own calls.
namespace Rewired
{
	public enum ControllerType { Keyboard, Mouse, Joystick, Custom }

	public class Controller
	{
		public ControllerType type { get; internal set; }
	}

	public static class ReInput
	{
		public static readonly ControllerHelper controllers = new ControllerHelper();
	}

	public class ControllerHelper
	{
		private Controller LastActive;

		public int joystickCount { get; private set; }

		/// <summary>The controller used last, or null before any was.</summary>
		public Controller GetLastActiveController() { return LastActive; }

		/// <summary>The host's report of a joystick being plugged in.</summary>
		public void ConnectJoystick() { joystickCount++; }

		/// <summary>The host's report of a joystick being unplugged.</summary>
		public void DisconnectJoystick() { if (joystickCount > 0) joystickCount--; }

		/// <summary>The host's report of a controller of that type being used.</summary>
		public void UseController(ControllerType type) { LastActive = new Controller { type = type }; }
	}
}
