using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using FlxDotNetClient;
using btFy13pd5uf4WC4h18;

namespace SolriNex
{
	/// <summary>
	/// The dialog's helpers: where trusted storage lies, this computer's serial number, and the
	/// licensing calls that report failure through an error text instead of an exception.
	/// </summary>
	internal static class Utils
	{
		// The LocalApplicationData subfolder that the button handlers and the licence list share.
		internal static string GetFolderTrustedStorage()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + kgbOBx7BanbFa22Hp9.ol99ukmDA(0);
		}
		// The physical address of the first network interface that is up and not loopback, as hex;
		// empty where there is none.
		internal static string GetSerialNumberString()
		{
			NetworkInterface networkInterface = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(nic => nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback);
			return networkInterface == null ? string.Empty : networkInterface.GetPhysicalAddress().ToString();
		}
		internal static bool AddTrustedStorage(ILicensing licensing, ref string error)
		{
			try
			{
				licensing.LicenseManager.AddTrustedStorage();
				return true;
			}
			catch (Exception ex)
			{
				error = ex.Message;
				return false;
			}
		}
		internal static bool GetAllLicenses(ILicensing licensing, out IFeatureCollection features, ref string error)
		{
			features = null;
			try
			{
				features = licensing.LicenseManager.GetFeatureCollection(LicenseSourceOption.Client);
				return true;
			}
			catch (Exception ex)
			{
				error = ex.Message;
				return false;
			}
		}
	}
}
