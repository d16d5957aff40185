/*
 * Opens the store listing for the configured Android package, but only when store-rating prompts
 * are enabled and the caller asks for a store review. Any failure is logged, not thrown.
 */
using CoreLibrary.App;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using System;

namespace com.lormenia.selfcompapp.utils {
    public static class AndroidStoreReviewUtils {
        public static void PromptForStoreRating(Android.Content.Context context, String type) {
            try {
                if(!ConfigService.IsPromptForStoreRatingEnabled()) {
                    return;
                }
                // The match is exact and case-sensitive. A null type throws here and ends up in
                // the catch below.
                if(!type.Equals("requestStoreReview")) {
                    return;
                }
				string packageName = ConfigService.Config.Android.PackageName;
				string url = "market://details?id=" + packageName;
				AndroidUtils.OpenUrlInExternalBrowser(context, url);
			} catch(Exception ex) {
                EventLogger.AppError("Failed to prompt for play store rating", ex, false);
            }
        }
    }
}
