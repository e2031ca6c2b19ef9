/*
 * Declares what a position tracker plugin exposes: device listing, setup, start and stop, preview
 * frames, and position and rotation values; PluginManager builds instances of it.
 */
using System.Drawing;
using System.Collections.Generic;

namespace solvanor {
	public interface PositionTrackerPlugin {
		
		string pluginName { get; }
		
		string[] listDevices();
		
		void setup(string deviceName, float quality, bool preview, bool drawExtras);
		
		void setup(string deviceName, float quality, bool preview, bool drawExtras, Dictionary<string, object> additionalParams);
		
		string configDescription();
		
		bool start();
		
		void stop();
		
		Bitmap getPreviewFrame();
		
		void resetPosition();
		
		float[] getCurrentPosition(bool estimate);
		
		void setCurrentRotation(float[] rotationValues);
		
	}
	
}
