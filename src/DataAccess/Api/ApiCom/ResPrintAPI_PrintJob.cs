/*
 * Describes one print job as a SAFEARRAY of lines plus a primary printer object number and two
 * backup printer object numbers.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("7E95AFE7-2785-4B6E-B453-B07A1F45AF73")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPrintAPI_PrintJob
	{
		[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
		public ResPrintAPI_PrintLine[] PrintLines ;

		public int PrimaryPrinterObjectNum ;

		public int PrimaryBackupPrinterObjectNum ;

		public int SecondBackupPrinterObjectNum ;

		/// <summary>
		/// Shares its name with CheckPrintStatus's StatusID parameter. The job is passed In/Out
		/// through SubmitPrintJob, so a value set on the native side comes back here.
		/// </summary>
		public int StatusID ;
	}
}
