using System;

using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;


namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	
	/// <summary>
	/// Survey package object that refers to one survey variable -one column in   Survey Logic database table.
	/// </summary>
	[Serializable]
    public class VarCol
    {
        readonly DeclaratorCollection decls = new DeclaratorCollection();
        Dir dir;
        int columnMaskId;
        readonly string questionId;
        readonly bool others;

        /// Used for cache based integrityChecking script, debug information only
        [NonSerialized]
        string _deploopname;
        /// kept only for debug information purpose
        [NonSerialized]
        int _deptableid;

        public Dir Dir
        {
            [System.Diagnostics.DebuggerStepThrough]get { return dir; }
            set { dir = value; }
        }

        public string QuestionId
        {
            get { return questionId; }
        }

        public bool IsOtherVarCol
        {
            [System.Diagnostics.DebuggerStepThrough]get { return others; }
        }

        public int ColumnMaskId
        {
            [System.Diagnostics.DebuggerStepThrough]get { return columnMaskId; }
            set { columnMaskId = value; }
        }

        /// <summary>
        /// Same as <see cref="Declarator"/> except scope variable must not be expanded
        /// </summary>
        public DeclaratorCollection UnexpandedDecls
        {
            get { return decls; }
        }


        /// <summary>
        /// Some usages of variable must denote itself, some others; for example a set of choices,  
        /// necessary to specify a Scope Variable in a cartesian product. This property provides a scoped version of
        ///  <see cref="Declarator"/>
        /// </summary>
        public DeclaratorCollection Decls
        {
            get
            {
                // Declarators are only expanded when a runtime context exists and the collection
                // is expandable; otherwise the stored collection itself is returned.
                if (RuntimeContextProvider.CurrentContext != null && decls.IsExpandable)
                    return RuntimeContextProvider.CurrentContext.ExpandDeclCollection(decls, questionId, dir.MaskId);
                else
                    return decls;
            }
        }


        /// <summary>
        /// Creates new instance of <see cref="VarCol"/>; used for non-other variables
        /// </summary>
        /// <param name="questionId">Variable name (Question Id)</param>
        [System.Diagnostics.DebuggerStepThrough]
        public VarCol(string questionId): this(questionId, false)
        {
        }

        /// <summary>
        /// Creates new instance of <see cref="VarCol"/> for other columns
        /// </summary>
        /// <param name="questionId">Variable name (Question Id)</param>
        /// <param name="others">true if a column holds extended information for the given variable</param>
        [System.Diagnostics.DebuggerStepThrough]
        public VarCol(string questionId, bool others) : this(questionId, others, null)
        {
            
        }

        /// <summary>
        /// The qtype argument is not stored.
        /// </summary>
        public VarCol(string questionId, bool others, QuestionType? qtype)
        {
            this.questionId = questionId;
            this.others = others;
            columnMaskId = 0;

        }

        /// <summary>
        /// Adds new element to internal variable declarators collection
        /// </summary>
        /// <param name="decl">new declarator element</param>
        public void Add(Declarator decl)
        {
            decls.Add(decl);
        }

        /// <summary>
        /// Gets dependency loop name using information from declarators
        /// </summary>
        public string DependancyLoopName
        {
            get
            {

                // The name is found once and cached; while it stays null or empty, every read
                // scans the list again.
                if (string.IsNullOrEmpty(_deploopname) && decls.IsExpandable)
                    foreach (Declarator decl in decls)
                    {
                        // The first expandable or external declarator wins, whichever comes first
                        // in the list.
                        if (decl is ExpandableDeclarator)
                        {
                            _deploopname = ((ExpandableDeclarator)decl).LoopName;
                            break;
                        }
                        else if (decl is ExternalDeclarator)
                        {
                            _deploopname = ((ExternalDeclarator)decl).LoopName;
                            break;
                        }
                    }

                return _deploopname;
            }
        }

        /// <summary>
        /// Gets dependancy loop table id - used for debug purposes
        /// </summary>
        public int DependancyTableId
        {
            get
            {
                // Zero means not yet found, so a table id that really is 0 is looked up again on
                // every read.
                if (_deptableid == 0 && decls.IsExpandable)
                    foreach (Declarator decl in decls)
                    {
                        // Unlike the loop name, only expandable declarators give a table id;
                        // external ones are skipped.
                        if (decl is ExpandableDeclarator)
                        {
                            _deptableid = decl.TableId;
                            break;
                        }
                    }

                return _deptableid;
            }
        }
    }

}
