/*
 * Declares one render callback per visual element kind: Info, Question and Telephone.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	public interface IVisualElementRenderer
	{
		void RenderInfo(Info info);
		void RenderQuestion(Question question);
		void RenderTelephone(Telephone telephone);
	}
}
