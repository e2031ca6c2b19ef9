/*
 * xUnit tests that run PluginManager against the built SamplePlugin output and a temporary folder
 * of mixed DLLs, checking listed names, instance creation and the null or empty results for bad
 * input.
 */
using System;
using System.IO;
using Xunit;

namespace solvanor {
	
	/// <summary>
	/// Lives in the test assembly with no PLUGIN_NAME of its own; the second test expects it not to
	/// add a name to the list.
	/// </summary>
	public class NamelessPlugin : SamplePlugin {
	}
	
	public class PluginManagerTest {
		
		/// <summary>
		/// Climbs from the test output directory to the SamplePlugin project's net48 Debug build,
		/// so that project must be built first.
		/// </summary>
		private static string sampleFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../example/SamplePlugin/bin/Debug/net48");
		
		[Fact]
		public void findsAndCreatesPluginsByName() {
			PluginManager manager = new PluginManager(sampleFolder);
			Assert.Equal(new string[] { "SamplePlugin" }, manager.listPositionTrackerPluginNames());
			
			PositionTrackerPlugin plugin = manager.getPositionTrackerPluginInstance("SamplePlugin");
			Assert.Equal("solvanor.SamplePlugin", plugin.GetType().FullName);
			Assert.Equal(new float[3], plugin.getCurrentPosition(false));
			// Each lookup yields a new instance.
			Assert.NotSame(plugin, manager.getPositionTrackerPluginInstance("SamplePlugin"));
		}
		
		[Fact]
		public void missingFolderUnknownNameNamelessPluginAndNativeDll() {
			Assert.Empty(new PluginManager(Path.Combine(sampleFolder, "missing")).listPositionTrackerPluginNames());
			Assert.Null(new PluginManager(sampleFolder).getPositionTrackerPluginInstance("Unknown"));
			
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
			File.Copy(typeof(NamelessPlugin).Assembly.Location, Path.Combine(folder, "Tests.dll"));
			File.Copy(Path.Combine(sampleFolder, "SamplePlugin.dll"), Path.Combine(folder, "SamplePlugin.dll"));
			File.WriteAllText(Path.Combine(folder, "Native.dll"), "not an assembly");
			Assert.Equal(new string[] { "SamplePlugin" }, new PluginManager(folder).listPositionTrackerPluginNames());
		}
		
	}
	
}
