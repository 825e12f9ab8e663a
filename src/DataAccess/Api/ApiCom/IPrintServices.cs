/*
 * Declares the COM print interface: a caller submits a print job record, may rewrite strings in
 * place for printing, and polls a job's status by id. Every argument is marshaled by reference, so
 * results come back in the same variables.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	/// <summary>
	/// This interface derives from IUnknown, so the order of its members fixes each method's vtable
	/// slot; reordering or inserting methods sends calls to the wrong native method.
	/// </summary>
	[Guid("000B0A0B-6C2C-47BF-943F-0565445CEBCA")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPrintServices
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SubmitPrintJob([In, Out] ref ResPrintAPI_PrintJob pPrintJob);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void FormatDoubleWide([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pString);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void FormatLineFeed([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pString, [In] short numLineFeeds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CheckPrintStatus([In] int StatusID, [In, Out] ref ResPrintAPI_PrintJobStatus pStatus);
	}
}
