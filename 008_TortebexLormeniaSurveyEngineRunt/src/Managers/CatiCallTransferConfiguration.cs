/*
 * Holds the transfer type and target for a CATI call transfer.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public class CatiCallTransferConfiguration
    {
        public CatiCallTransferType Type { get; set; }
        public string TransferTarget { get; set; }

    }
}
