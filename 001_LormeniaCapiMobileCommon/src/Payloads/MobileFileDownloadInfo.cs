/*
 * Describes a file download with the file's guid, its size, the largest chunk size and a download
 * state.
 */
using System;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileFileDownloadInfo
	{
		/// <summary>
		/// The parameterless form starts at FileStateUnknown, which is also the enum's zero value.
		/// </summary>
		public MobileFileDownloadInfo()
			=> FileDownloadState = CommonConstants.CapiFileDownloadState.FileStateUnknown;

		public MobileFileDownloadInfo(CommonConstants.CapiFileDownloadState fileDownloadState)
			=> FileDownloadState = fileDownloadState;

		/// <summary>
		/// No constructor sets FileSize or MaxChunkSize, so both stay 0 until they are assigned.
		/// </summary>
		public MobileFileDownloadInfo(Guid guid, CommonConstants.CapiFileDownloadState fileDownloadState)
		{
			Guid = guid;
			FileDownloadState = fileDownloadState;
		}

		public Guid Guid { get; set; }

		public long FileSize { get; set; }

		public long MaxChunkSize { get; set; }

//File download state
		public CommonConstants.CapiFileDownloadState FileDownloadState { get; set; }
	}
}
