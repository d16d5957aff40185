/*
 * Describes a survey package download with its guid, version, size, largest chunk size and
 * download state.
 */
using System;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileSurveyPackageInfo
	{
		/// <summary>
		/// The parameterless form starts at PackageStateUnknown, the enum's zero value.
		/// </summary>
		public MobileSurveyPackageInfo()
			=> PackageDownloadState = CommonConstants.CapiPackageDownloadState.PackageStateUnknown;

		public MobileSurveyPackageInfo(CommonConstants.CapiPackageDownloadState packageDownloadState) =>
			PackageDownloadState = packageDownloadState;

		/// <summary>
		/// No constructor sets Version, FileSize or MaxChunkSize, so each stays 0 until it is
		/// assigned.
		/// </summary>
		public MobileSurveyPackageInfo(Guid guid, CommonConstants.CapiPackageDownloadState packageDownloadState)
		{
			Guid = guid;
			PackageDownloadState = packageDownloadState;
		}

		public Guid Guid { get; set; }
		public int Version { get; set; }
		public long FileSize { get; set; }
		public long MaxChunkSize { get; set; }
		//Package download state
		public CommonConstants.CapiPackageDownloadState PackageDownloadState { get; set; }
	}
}
