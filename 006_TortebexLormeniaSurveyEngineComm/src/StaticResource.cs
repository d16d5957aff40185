/*
 * Eight static resources, valued 0 to 7 from DropdownTemplate to IosSmartBanner, so inserting
 * members renumbers later ones.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common {
    public enum StaticResource {
        DropdownTemplate,
        Carousel,
        HorizontalRatingDesktop,
        HorizontalRatingTouch,
        HorizontalRatingGridDesktop,
        HorizontalRatingGridTouch,
        AndroidSmartBanner,
        IosSmartBanner
    }
}
