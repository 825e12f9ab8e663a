/*
 * Holds electronic payment data embedded in ResPosAPI_TmedDetailItemEx. Three enum fields select
 * the command, the account data source and the account type. They are followed by card, amount,
 * device and service fields, nearly all as BSTR text.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	/// <summary>
	/// Field order and Pack=8 fix the native layout. The enums marshal as their underlying integer
	/// values, so those values must match the native definitions.
	/// </summary>
	[Guid("7E4B89CA-7BD6-4446-98B8-9C18EEDB25ED")]
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct ResPosAPI_EPayment
	{
		public EPaymentDirective PaymentCommand ;

		public EAccountDataSource AccountDataSource ;

		public EAccountType AccountType ;

		[MarshalAs(UnmanagedType.BStr)]
		public string AcctNumber ;

		public DateTime ExpirationDate ;

		[MarshalAs(UnmanagedType.BStr)]
		public string AuthorizationCode ;

		public DateTime StartDate ;

		public short IssueNumber ;

		[MarshalAs(UnmanagedType.BStr)]
		public string Track1Data ;

		[MarshalAs(UnmanagedType.BStr)]
		public string Track2Data ;

		[MarshalAs(UnmanagedType.BStr)]
		public string Track3Data ;

		/// <summary>
		/// The base, tip and cash-back amounts are strings, so the caller formats and parses them;
		/// nothing here checks that they are numeric.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string BaseAmount ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TipAmount ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CashBackAmount ;

		[MarshalAs(UnmanagedType.BStr)]
		public string KeySerialNum ;

		[MarshalAs(UnmanagedType.BStr)]
		public string DeviceId ;

		[MarshalAs(UnmanagedType.BStr)]
		public string PinBlock ;

		[MarshalAs(UnmanagedType.BStr)]
		public string CVVNumber ;

		[MarshalAs(UnmanagedType.BStr)]
		public string AddressVerification ;

		[MarshalAs(UnmanagedType.BStr)]
		public string InterfaceName ;

		/// <summary>
		/// SvcResponse and SvcAccountType sit in a record passed In/Out, so they can carry values
		/// back from the native call.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string SvcResponse ;

		[MarshalAs(UnmanagedType.BStr)]
		public string SvcAccountType ;
	}
}
