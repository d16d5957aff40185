/*
 * Renders a capture-order item that is tied to one member ident. It gives an empty string when
 * that ident is empty or get() returns null. Otherwise it gives label() in normal display and the
 * ident itself in codebook display.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	public class ExprObjCaptureOrder : ExprObj
	{
	    private readonly string ident;

        public override bool CAPTURE_ORDER
        {
            get
            {
                return true;
            }
        }

	    public ExprObjCaptureOrder(Declarator decl, string ident)
			: base(decl)
	    {
	        this.ident = ident;
	    }

	    public override string ToString()
		{
            IRuntimeContext ctx = RuntimeContextProvider.CurrentContext;
            
            return string.IsNullOrEmpty(this.ident) || get() == null
	                   ? ""
	                   : (ctx.DisplayContext != DisplayContext.CodeBook
	                          ? label()
	                          : this.ident);
	    }

		public override string getType()
		{
			return "CAPTURE_ORDER";
		}
	}
}
