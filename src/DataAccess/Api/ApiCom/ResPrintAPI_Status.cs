/*
 * The members have no explicit values: JobPending is 0 up through JobNotFound at 5. Inserting or
 * reordering members therefore changes the numbers exchanged with native code.
 */
using System;
using System.Runtime.InteropServices;
namespace TalbeDor.DataAccess.Api.ApiCom
{
	[Guid("DC7A21D2-34BD-4022-893E-F318DC4657AF")]
	public enum ResPrintAPI_Status
	{
		JobPending,
		JobComplete,
		JobAborted,
		JobSentToBackup,
		JobFailed,
		JobNotFound
	}
}
