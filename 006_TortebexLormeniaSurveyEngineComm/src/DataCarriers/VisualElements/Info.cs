/*
 * An info element with optional chart settings. Traverse records the element's id on the current
 * page, renders it and turns failures into engine exceptions.
 */
using System;
using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	[Serializable]
	public class Info : VisualElement
	{
        public int Chart { get; set; }
        public int ChartType { get; set; }
        public string ChartFor { get; set; }
        public bool ChartCopySourceTexts { get; set; }


		/// <summary>
		/// Creates an info without a chart: Chart is 0, so IsChart is false.
		/// </summary>
		public Info(string id) : this(id, 0, 0, "", false)
		{}


        public Info(string id, int c, int ctype, string cfor, bool copytexts) : base(id)
		{
			Chart = c;
            ChartType = ctype;
			ChartFor = cfor;
            ChartCopySourceTexts = copytexts;
		}

		/// <summary>
		/// Any positive Chart value counts as a chart, and zero or negative values do not.
		/// </summary>
		public bool IsChart
		{
			get
			{
				return Chart > 0;
			}
		}

		/// <summary>
		/// The id is added to the page list before rendering, so it stays listed even when
		/// rendering throws.
		/// </summary>
		public override void Traverse(IVisualElementRenderer renderer)
		{
		    try
		    {
                RuntimeContextProvider.CurrentContext.QuestionsOnCurrentPage.Add(this.Id);
                renderer.RenderInfo(this);
            }
            catch (Exception ex)
		    {
                // A loop-qualifier failure becomes a UserCodeException that carries a
                // LoopQualifierError script error with no line or column (-1, -1).
                if (ex is LoopQualifierException)
		        {
                    UserCodeException exception = new UserCodeException(
                        ExceptionResourceReader.GetExceptionText("INFO_ERROR_PROCESSING_INFO", Id, ex.Message), ex, Id);
		            exception.ScriptError = new ScriptError(ex.Message, -1, -1, null, exception.NodeId, ScriptTypes.Info,
                        null, ScriptErrorTypes.LoopQualifierError);

		            throw exception;
		        }
                // An existing UserCodeException is rethrown unchanged, which keeps its stack
                // trace; any other exception is wrapped in a SurveyEngineException with the same
                // message text.
                if(ex is UserCodeException)
                    throw;

                throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText("INFO_ERROR_PROCESSING_INFO", Id, ex.Message), ex);
		    }
        }
	}
}
