/*
 * Minimal position-tracker plugin with a single device whose position stays at the origin; setup,
 * start and stop do nothing, and start always reports success.
 */
using System.Drawing;
using System.Collections.Generic;

namespace solvanor {
	
	/// <summary>
	/// the plainest plugin, standing in for one a caller supplies: one device that stays at the origin.
	/// </summary>
	public class SamplePlugin : PositionTrackerPlugin {
		
		public static string PLUGIN_NAME = "SamplePlugin";
		
		/// <summary>
		/// Three zeroed coordinates; getCurrentPosition hands out this same array, not a copy.
		/// </summary>
		private float[] position = new float[3];
		
		public string pluginName { get { return PLUGIN_NAME; } }
		
		public string[] listDevices() {
			return new string[] { "SampleDevice" };
		}
		
		public void setup(string deviceName, float quality, bool preview, bool drawExtras) {
		}
		
		public void setup(string deviceName, float quality, bool preview, bool drawExtras, Dictionary<string, object> additionalParams) {
		}
		
		public string configDescription() {
			return "";
		}
		
		public bool start() {
			return true;
		}
		
		public void stop() {
		}
		
		public Bitmap getPreviewFrame() {
			return null;
		}
		
		public void resetPosition() {
			// Replaces the array rather than zeroing it, so arrays returned earlier keep their
			// contents.
			position = new float[3];
		}
		
		public float[] getCurrentPosition(bool estimate) {
			return position;
		}
		
		public void setCurrentRotation(float[] rotationValues) {
		}
		
	}
	
}
