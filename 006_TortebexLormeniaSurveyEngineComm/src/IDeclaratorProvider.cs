/*
 * Looks up a Declarator either by a string identifier or by a VarCol paired with a DirEnt.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IDeclaratorProvider
    {
        Declarator GetDecl(string ident);
        Declarator GetDecl(VarCol vc, DirEnt dirent);
    }
}
