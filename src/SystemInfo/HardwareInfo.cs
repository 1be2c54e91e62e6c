/*
 * Queries WMI and returns property values as strings, either from one object bound by its path or
 * from every instance of a class.
 */
using System.Collections.Generic;
using System.Management;
using System.Runtime.CompilerServices;
using Licensing;

namespace SystemInfo
{
	internal static class HardwareInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static List<string> GetEnabledAdapterNames()
		{
			ManagementClass managementClass = new ManagementClass(ModuleLoader.DecryptString(32));
			ManagementObjectCollection instances = managementClass.GetInstances();
			List<string> names = new List<string>();
			foreach (ManagementObject managementObject in instances)
			{
				// Only instances whose boolean property is true are kept; a null value there makes
				// the unboxing cast throw.
				if ((bool)managementObject[ModuleLoader.DecryptString(102)])
				{
					names.Add(managementObject[ModuleLoader.DecryptString(124)].ToString());
				}
			}
			return names;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetWmiPropertyValue()
		{
			ManagementObject managementObject = new ManagementObject(ModuleLoader.DecryptString(148));
			// Get loads the object's properties before GetPropertyValue reads one of them.
			managementObject.Get();
			return managementObject.GetPropertyValue(ModuleLoader.DecryptString(214)).ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static List<string> GetWmiPropertyValues()
		{
			List<string> values = new List<string>();
			string value;
			ManagementClass managementClass = new ManagementClass(ModuleLoader.DecryptString(254));
			ManagementObjectCollection instances = managementClass.GetInstances();
			foreach (ManagementBaseObject managementBaseObject in instances)
			{
				ManagementObject managementObject = (ManagementObject)managementBaseObject;
				// Adds one string per instance, in enumeration order; a null property value throws
				// when it is converted.
				value = managementObject.Properties[ModuleLoader.DecryptString(288)].Value.ToString();
				values.Add(value.ToString());
			}
			return values;
		}
	}
}
