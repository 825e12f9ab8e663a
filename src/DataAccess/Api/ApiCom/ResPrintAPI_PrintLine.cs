/*
 * One line of print text plus PrintRed, which is held as an int rather than a bool, so it marshals
 * as 32 bits.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("23500286-C1EE-437D-8BC5-17F9BBA54656")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct ResPrintAPI_PrintLine
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string LineToPrint ;

		public int PrintRed ;
	}
}
