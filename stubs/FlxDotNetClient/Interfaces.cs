// Stand-in for the licensing client library (FlxDotNetClient), which no registry serves: the types
// and members that SolriNex calls, nothing more. Licensing.cs does the work behind them.
using System;
using System.Collections.Generic;

namespace FlxDotNetClient
{
	public interface ILicensing : IDisposable
	{
		ILicenseManager LicenseManager { get; }
		IAdministration Administration { get; }
		string CustomHostId { get; set; }
	}
	public interface ILicenseManager
	{
		void AddTrustedStorage();
		IFeatureCollection GetFeatureCollection(LicenseSourceOption source);
		void ReturnAllLicenses();
		void Reset();
		ICapabilityRequestOptions CreateCapabilityRequestOptions();
		void CreateDesiredFeatureOptions();
		ICapabilityRequestData CreateCapabilityRequest(ICapabilityRequestOptions options);
		ICapabilityResponse ProcessCapabilityResponse(byte[] response);
	}
	public interface IAdministration
	{
		bool Delete(DeleteOption option);
	}
	public interface ICapabilityRequestOptions
	{
		CapabilityRequestOperation Operation { get; set; }
		bool? ForceResponse { get; set; }
		void AddRightsId(string rightsId, long count);
		void AddDesiredFeature(FeatureData feature);
	}
	public interface ICapabilityRequestData
	{
		byte[] ToArray();
	}
	public interface ICapabilityResponse
	{
		IList<IResponseStatus> Status { get; }
	}
	public interface IResponseStatus
	{
		string CodeDescription { get; }
	}
	public interface IFeature
	{
		string Name { get; }
		string Version { get; }
		DateTime? Expiration { get; }
	}
	public interface IFeatureCollection : IReadOnlyCollection<IFeature>
	{
	}
	public interface ICommClient
	{
		void SendBinaryMessage(byte[] message, out byte[] response);
	}
	public enum LicenseSourceOption
	{
		Client
	}
	public enum DeleteOption
	{
		ReturnLicensesAndRemoveLicenseFiles
	}
	// The first value is the default: a plain request, not Info.
	public enum CapabilityRequestOperation
	{
		Request,
		AddOrUpdate,
		Info
	}
	public enum ErrorCode
	{
		InvalidData,
		FeatureNotFound,
		InterventionFailedLicenseNoLongerAvailable,
		InterventionFailedConfirmationCodeRequired,
		InterventionFailedLocalTimeViolation,
		InterventionFailedConfirmationCodeIncorrect
	}
	public class PublicLicensingException : Exception
	{
		public PublicLicensingException(ErrorCode errorCode, string message) : base(message)
		{
			this.ErrorCode = errorCode;
		}
		public ErrorCode ErrorCode { get; private set; }
	}
}
