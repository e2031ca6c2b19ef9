/*
 * Scans a folder for plugin DLLs when constructed and keeps the position tracker classes it finds,
 * keyed by name. It then lists those names and creates instances on request. The constructor loads
 * each managed assembly once. It registers the concrete types that implement the plugin interface
 * under their public static PLUGIN_NAME value. Later calls only read that dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

namespace solvanor {
	
	public class PluginManager {
		
		/// <summary>
		/// Maps each PLUGIN_NAME value to its plugin type; only the constructor fills it.
		/// </summary>
		private Dictionary<string, Type> positionTrackerPluginTypes = new Dictionary<string, Type>();
		
		
		public PluginManager(string dllFolder) {
			retrievePluginTypes(positionTrackerPluginTypes, dllFolder, typeof(PositionTrackerPlugin));
		}
		
		
		public string[] listPositionTrackerPluginNames() {
			
			string[] result = new string[positionTrackerPluginTypes.Count];
			
			// Names come out in the dictionary's enumeration order, with no sorting.
			var enu = positionTrackerPluginTypes.Keys.GetEnumerator();
			int index = 0;
			while(enu.MoveNext()) {
				result[index++] = enu.Current;
			}
			
			return result;
		}
		
		
		/// <summary>
		/// convenience method that creates an instance of a specified plugin type.
		/// plugin types available can be retrieved with listPositionTrackerPluginNames().
		/// </summary>
		/// <param name='name'>name of plugin to create a new instance of</param>
		public PositionTrackerPlugin getPositionTrackerPluginInstance(string name) {
			
			// Unknown names give null; a known name gets a new instance from the type's
			// parameterless constructor on each call.
			if(positionTrackerPluginTypes.ContainsKey(name)) {
				return (PositionTrackerPlugin)Activator.CreateInstance(positionTrackerPluginTypes[name]);
			}
			
			return null;
		}
		
		
		private void retrievePluginTypes(Dictionary<string, Type> dict, string dllFolder, Type pluginType) {
			
			string[] dllFiles = null;
			
			// A missing folder leaves dllFiles null, so no plugins get registered.
			if(Directory.Exists(dllFolder)) {
				dllFiles = Directory.GetFiles(dllFolder, "*.dll");
			}
			
			if(dllFiles != null && dllFiles.Length > 0) {
				
				ICollection<Assembly> assemblies = new List<Assembly>(dllFiles.Length);
				foreach(var dll in dllFiles) {
					try {
						// Native DLLs throw BadImageFormatException here and are skipped.
						AssemblyName an = AssemblyName.GetAssemblyName(dll);
						Assembly assembly = Assembly.Load(an);
						assemblies.Add(assembly);
					}
					catch(BadImageFormatException) {
						// not a managed assembly
					}
				}
				
				Type[] types;
				foreach(var a in assemblies) {
					
					if(a != null) {
						try {
							types = a.GetTypes();
							foreach(var t in types) {
								if(!t.IsInterface && !t.IsAbstract && t.GetInterface(pluginType.FullName) != null) {
									// A missing PLUGIN_NAME field or a repeated name throws here,
									// and the catch below then skips the rest of that assembly's
									// types.
									dict.Add((string)t.GetField("PLUGIN_NAME", BindingFlags.Public|BindingFlags.Static).GetValue(null), t);
								}
							}
						}
						catch(Exception e) {
							Console.WriteLine("Could not load types for " + a);
						}
					}
				}
			}
		}
		
		
	}
	
}
