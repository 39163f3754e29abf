// Stand-in for the licensing client library (FlxDotNetClient), which no registry serves. Trusted
// storage is a plain text file in the folder given to GetLicensing; requests, replies and that file
// are text, one item a line, its fields split by tabs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace FlxDotNetClient
{
	public static class LicensingFactory
	{
		// The identity bytes are taken as they are: the stand-in checks no producer key.
		public static ILicensing GetLicensing(byte[] identityData, string folder)
		{
			return new Licensing(folder);
		}
	}
	public static class CommFactory
	{
		public static ICommClient Create(string url)
		{
			return new CommClient(url);
		}
	}
	internal class CommClient : ICommClient
	{
		private readonly string url;
		public CommClient(string url)
		{
			this.url = url;
		}
		// WebClient posts through WebRequest.DefaultWebProxy, which Mono takes from http_proxy.
		public void SendBinaryMessage(byte[] message, out byte[] response)
		{
			using (WebClient client = new WebClient())
			{
				response = client.UploadData(this.url, message);
			}
		}
	}
	internal class Licensing : ILicensing, ILicenseManager, IAdministration
	{
		private readonly string storagePath;
		private List<FeatureData> features = new List<FeatureData>();
		public Licensing(string folder)
		{
			this.storagePath = Path.Combine(folder, "TrustedStorage.txt");
		}
		public ILicenseManager LicenseManager
		{
			get { return this; }
		}
		public IAdministration Administration
		{
			get { return this; }
		}
		public string CustomHostId { get; set; }
		// A line that is not a feature makes the load fail.
		public void AddTrustedStorage()
		{
			this.features = File.Exists(this.storagePath) ? File.ReadAllLines(this.storagePath).Where(line => line.Length > 0).Select(FeatureData.Parse).ToList() : new List<FeatureData>();
		}
		// A copy, so a caller keeps it as a snapshot after the licences are returned.
		public IFeatureCollection GetFeatureCollection(LicenseSourceOption source)
		{
			return new FeatureCollection(this.features);
		}
		public void ReturnAllLicenses()
		{
			this.features.Clear();
		}
		// Back to what trusted storage holds.
		public void Reset()
		{
			this.AddTrustedStorage();
		}
		public ICapabilityRequestOptions CreateCapabilityRequestOptions()
		{
			return new CapabilityRequest();
		}
		// Desired features carry no options beyond their name, version and count here.
		public void CreateDesiredFeatureOptions()
		{
		}
		public ICapabilityRequestData CreateCapabilityRequest(ICapabilityRequestOptions options)
		{
			CapabilityRequest request = (CapabilityRequest)options;
			request.HostId = this.CustomHostId;
			return request;
		}
		// Status lines become Status entries; the features the reply grants go into trusted storage.
		public ICapabilityResponse ProcessCapabilityResponse(byte[] response)
		{
			CapabilityResponse result = new CapabilityResponse();
			bool granted = false;
			foreach (string line in Encoding.UTF8.GetString(response).Split('\n').Where(line => line.Length > 0))
			{
				if (line.StartsWith("Status\t", StringComparison.Ordinal))
				{
					result.Status.Add(new ResponseStatus(line.Substring("Status\t".Length)));
					continue;
				}
				FeatureData feature = FeatureData.Parse(line);
				this.features.RemoveAll(held => held.Name == feature.Name && held.Version == feature.Version);
				this.features.Add(feature);
				granted = true;
			}
			if (granted)
			{
				File.WriteAllLines(this.storagePath, this.features.Select(feature => feature.ToLine()));
			}
			return result;
		}
		public bool Delete(DeleteOption option)
		{
			File.Delete(this.storagePath);
			return true;
		}
		// Holds nothing open: trusted storage is read and written whole.
		public void Dispose()
		{
		}
	}
	internal class CapabilityRequest : ICapabilityRequestOptions, ICapabilityRequestData
	{
		private readonly List<string> asked = new List<string>();
		public CapabilityRequestOperation Operation { get; set; }
		public bool? ForceResponse { get; set; }
		internal string HostId { get; set; }
		public void AddRightsId(string rightsId, long count)
		{
			this.asked.Add(string.Join("\t", "RightsId", rightsId, count.ToString(CultureInfo.InvariantCulture)));
		}
		public void AddDesiredFeature(FeatureData feature)
		{
			this.asked.Add(feature.ToLine());
		}
		public byte[] ToArray()
		{
			List<string> lines = new List<string> { "HostId\t" + this.HostId, "Operation\t" + this.Operation };
			lines.AddRange(this.asked);
			lines.Add("ForceResponse\t" + this.ForceResponse);
			return Encoding.UTF8.GetBytes(string.Join("\n", lines) + "\n");
		}
	}
	internal class CapabilityResponse : ICapabilityResponse
	{
		private readonly List<IResponseStatus> status = new List<IResponseStatus>();
		public IList<IResponseStatus> Status
		{
			get { return this.status; }
		}
	}
	internal class ResponseStatus : IResponseStatus
	{
		public ResponseStatus(string codeDescription)
		{
			this.CodeDescription = codeDescription;
		}
		public string CodeDescription { get; private set; }
	}
	internal class FeatureCollection : List<IFeature>, IFeatureCollection
	{
		public FeatureCollection(IEnumerable<IFeature> features) : base(features)
		{
		}
	}
	public class FeatureData : IFeature
	{
		private readonly long count;
		public FeatureData(string name, string version, long count)
		{
			this.Name = name;
			this.Version = version;
			this.count = count;
		}
		public string Name { get; private set; }
		public string Version { get; private set; }
		public DateTime? Expiration { get; private set; }
		// Feature, name, version, count and expiration (yyyy-MM-dd, or empty for none).
		internal string ToLine()
		{
			string expiration = this.Expiration.HasValue ? this.Expiration.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : string.Empty;
			return string.Join("\t", "Feature", this.Name, this.Version, this.count.ToString(CultureInfo.InvariantCulture), expiration);
		}
		internal static FeatureData Parse(string line)
		{
			string[] fields = line.Split('\t');
			long count = 0L;
			DateTime expiration = DateTime.MinValue;
			if (fields.Length != 5 || fields[0] != "Feature" || !long.TryParse(fields[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out count) || (fields[4].Length > 0 && !DateTime.TryParseExact(fields[4], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out expiration)))
			{
				throw new PublicLicensingException(ErrorCode.InvalidData, "Unreadable line: " + line);
			}
			FeatureData feature = new FeatureData(fields[1], fields[2], count);
			feature.Expiration = fields[4].Length > 0 ? expiration : (DateTime?)null;
			return feature;
		}
	}
}
