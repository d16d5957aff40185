/*
 * HasHeader flag; Scale implements it and omits it when false.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public interface IListMember
    {
        bool HasHeader { get; set; }
    }
}
