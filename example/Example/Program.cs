/*
 * Loads plugins from the folder given as the first argument, lists their names, then starts the
 * plugin named by the second argument and prints one position reading.
 */
using System;

namespace solvanor {
	
	public class Program {
		
		public static void Main(string[] args) {
			
			PluginManager manager = new PluginManager(args[0]);
			Console.WriteLine("Plugins found: " + string.Join(", ", manager.listPositionTrackerPluginNames()));
			
			PositionTrackerPlugin plugin = manager.getPositionTrackerPluginInstance(args[1]);
			if(plugin == null) {
				Console.WriteLine("No plugin named " + args[1]);
				return;
			}
			
			// Uses the first listed device, with quality 1 and no preview.
			plugin.setup(plugin.listDevices()[0], 1, false, false);
			plugin.start();
			Console.WriteLine(plugin.pluginName + " position: " + string.Join(", ", plugin.getCurrentPosition(false)));
			plugin.stop();
		}
		
	}
	
}
