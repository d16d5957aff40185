/*
 * Reads a declarator's value for a state; SetValue writes by identifier with int specifiers and
 * returns an int.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IPanelVariables
  {
    string GetValue(Declarator decl, int state);
    int SetValue(string ident, string value, int specifiers);
  }
}
