/*
 * Describes a tender by object number, partial payment text and reference, with an embedded card
 * record. ResPosAPI_TmedDetailItemEx shares the first three fields but embeds ResPosAPI_EPayment
 * instead.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("174918CC-954B-4E72-BB9F-D86E6960CC99")]
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct ResPosAPI_TmedDetailItem
	{
		public int TmedObjectNum ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TmedPartialPayment ;

		[MarshalAs(UnmanagedType.BStr)]
		public string TmedReference ;

		public ResPosAPI_CreditCard TmedCreditCard ;
	}
}
