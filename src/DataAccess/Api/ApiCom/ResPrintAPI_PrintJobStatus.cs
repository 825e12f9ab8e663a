/*
 * Result record filled In/Out by CheckPrintStatus and, as an array, by CheckPrintJobStatus: a
 * status enum plus two message strings.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("F0D88A13-CC6F-49DB-B75A-E7D597F1762C")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPrintAPI_PrintJobStatus
	{
		public ResPrintAPI_Status Status ;

		[MarshalAs(UnmanagedType.BStr)]
		public string StatusMsg ;

		[MarshalAs(UnmanagedType.BStr)]
		public string SystemStatusMsg ;
	}
}
