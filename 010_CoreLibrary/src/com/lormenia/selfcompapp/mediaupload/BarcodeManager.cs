/*
 * Builds the intent that opens BarcodeScannerActivity from the application context, and holds the
 * id of the current question.
 */
using Android.Content;
using com.lormenia.selfcompapp.activities;


namespace com.lormenia.selfcompapp.mediaupload
{
    public class BarcodeManager
    {
        public string QuestionId { get; set; }

        public Intent GetBarcodeScannerIntent()
        {
            return new Intent(MainApplication.AppContext, typeof(BarcodeScannerActivity));
        }
    }
}
