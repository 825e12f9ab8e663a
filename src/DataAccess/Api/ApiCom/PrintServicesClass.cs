/*
 * Binds the print interface to a creatable COM class. Constructing PrintServicesClass makes the
 * runtime create the native object registered under this class Guid. Each extern method forwards
 * to the matching IPrintServices member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	/// <summary>
	/// ClassInterfaceType.None exposes no class interface, so calls resolve through IPrintServices;
	/// the method order here need not match the interface's.
	/// </summary>
	[Guid("31F20465-E8B0-412A-8A26-DD651924B04C"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class PrintServicesClass : IPrintServices
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CheckPrintStatus([In] int StatusID, [In, Out] ref ResPrintAPI_PrintJobStatus pStatus);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FormatDoubleWide([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pString);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FormatLineFeed([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pString, [In] short numLineFeeds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SubmitPrintJob([In, Out] ref ResPrintAPI_PrintJob pPrintJob);
	}
}
