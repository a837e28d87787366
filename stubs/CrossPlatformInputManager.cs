// Stand-in for the Standard Assets' cross-platform input: virtual axes that the on-screen
// joysticks set. Here the host sets them.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>The value last set for that axis, 0 when never set.</summary>
		public static float GetAxis(string name)
		{
			return axes.TryGetValue(name, out float value) ? value : 0f;
		}

		/// <summary>For the host, in the on-screen joystick's place.</summary>
		public static void SetAxisValue(string name, float value)
		{
			axes[name] = value;
		}
	}
}
