/*
 * Wraps one SurveyEntry as a list tile that the adapter binds to a SurveyViewHolder.
 */
using CoreLibrary.App.Presenters.Model;

namespace com.lormenia.selfcompapp.tiles
{
    public class SurveyTile : BaseTile
    {
        private SurveyEntry _entry;
        public SurveyEntry SurveyEntry => _entry;
        public override ViewHolderType ViewHolderType => ViewHolderType.Survey;

        public SurveyTile(SurveyEntry surveyEntry)
        {
            _entry = surveyEntry;
        }
    }
}
