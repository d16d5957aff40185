/*
 * Maps a question declarator to the expression-object class that matches its declared type,
 * passing the loop qualifier through unchanged. ExprObjRequestCache calls it on a cache miss.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal class ExprObjFactory
    {
        /// <summary>
        /// Only the bits selected by DECL_TYPE_SPEC decide the case, so other specifier flags set
        /// on the declarator do not change which object is built.
        /// </summary>
        internal static ExprObj Create(Declarator decl, ArrayList loopQualifier)
        {
            switch (decl.Specifiers & DeclSpecifiers.DECL_TYPE_SPEC)
            {
                // A qualified-identifier declarator is the only type that yields an auto-increment
                // object.
                case DeclSpecifiers.TYP_qualifiedidentifier:
                    return new ExprAutoIncrement(decl, loopQualifier);

                case DeclSpecifiers.TYP_allocation:
                    return new ExprObjCoded(decl, loopQualifier);

                case DeclSpecifiers.TYP_boolean:
                    return new ExprObjBool(decl, loopQualifier);

                // Integer, float and constant declarators all share the open-answer object.
                case DeclSpecifiers.TYP_integer:
                case DeclSpecifiers.TYP_float:
                case DeclSpecifiers.TYP_constant:
                    return new ExprObjOpen(decl, loopQualifier);

                case DeclSpecifiers.TYP_dichotomy:
                    return new ExprObjDichotomy(decl, loopQualifier);

                case DeclSpecifiers.TYP_compound:
                    return new ExprObjCompound(decl, loopQualifier);

                // Lookup and external declarators both produce an external-lookup object.
                case DeclSpecifiers.TYP_lookup:
                    return new ExprObjExternalLookup(decl, loopQualifier);

                case DeclSpecifiers.TYP_open_date:
                    return new ExprObjOpenDate(decl, loopQualifier);

                case DeclSpecifiers.TYP_external:
                    return new ExprObjExternalLookup(decl, loopQualifier);

                case DeclSpecifiers.TYP_open_geo:
                    return new ExprObjOpenGeo(decl, loopQualifier);

                case DeclSpecifiers.TYP_open_image_upload:
                    return new ExprObjOpenImageUpload(decl, loopQualifier);

                // Both the 3D grid and its summary variant use the same grid object.
                case DeclSpecifiers.TYP_3dgrid:
                case DeclSpecifiers.TYP_3dgrid_summary:
                    return new ExprObj3DGrid(decl, loopQualifier);

                case DeclSpecifiers.TYP_videocapture:
                    return new ExprObjVideoCapture(decl, loopQualifier);

                case DeclSpecifiers.TYP_audiocapture:
                    return new ExprObjAudioCapture(decl, loopQualifier);

                // Any unlisted type yields null; the request cache stores that null under its key
                // like any other result.
                default:
                    return null;
            }
        }
    }
}
