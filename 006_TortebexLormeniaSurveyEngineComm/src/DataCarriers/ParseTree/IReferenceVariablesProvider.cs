namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	/// <summary>
	/// Infrastructure interface used to obtain reference variables used in the question/code-block/etc child elements.
	/// </summary>
	public interface IReferenceVariablesProvider
	{
		/// <summary>
		/// Determines variables used in the given code.
		/// </summary>
		/// <param name="code">The code, which variables must be fetched.</param>
		/// <returns>A collection of variables, used in the given code.</returns>
		string[] GetReferenceVariables(string code);
	}
}
