// Stand-in for Standard Assets' cross-platform input (UnityStandardAssets.CrossPlatformInput): the axes
// are what the host holds.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			float value;
			return axes.TryGetValue(name, out value) ? value : 0f;
		}

		/// <summary>The host holds an axis at a value until it sets another.</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }
	}
}
