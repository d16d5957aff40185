/*
 * Parse-tree node for a question. It gathers the question type and data type, declarators,
 * variable columns, skip statements, masking settings and one ConstraintCollection per kind of
 * check, plus the Question visual element it renders. Traverse hands the node to the converter's
 * QuestionAction. The class is serializable, but the unique id, test-db flag, masks, mask id and
 * the two dependency caches are NonSerialized. After deserialization they return to null, false or
 * 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Tortebex.Lormenia;
using Tortebex.Lormenia.Authoring.Schema;

using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
    [Serializable]
    public class QuestionStmt : BlockStatement, IConvertable, IVisualStmt
    {
        /// <summary>
        /// Every constraint property starts as an empty collection and StmtType starts as
        /// Undefined, so callers can add constraints without null checks. The setters can still
        /// replace a collection with null.
        /// </summary>
        public QuestionStmt(string projectId, bool testDb, string uniqueIdentifier)
        {
            this.testDb = testDb;
            this.uniqueIdentifier = uniqueIdentifier;

            SizeConstraints = new ConstraintCollection();
            ControlMultiSumConstraints = new ConstraintCollection();
            NumConstraints = new ConstraintCollection();
            DateConstraints = new ConstraintCollection();
            EmailOpenConstraints = new ConstraintCollection();
            XssSafeConstraints = new ConstraintCollection();
            ControlMultiItemsSelectedConstraints = new ConstraintCollection();
            LogicalConstraints = new ConstraintCollection();
            ScriptConstraints = new ConstraintCollection();
            StmtType = VariableDataType.Undefined;
            PasswordConstraints = new ConstraintCollection();
            QuestionCategories = new Dictionary<string, string>();
        }

        public Dictionary<string, string> QuestionCategories { get; set; }
        /// <summary>
        /// Returns the live list, so callers add skips to it directly; the field itself is
        /// readonly.
        /// </summary>
        public List<SkipStatement> SkipStatements => skipStatements;

        public QuestionType QuestionType
        {
            get { return questionType; }
            set { questionType = value; }
        }

        public string UniqueIdentifier => uniqueIdentifier;

        public bool TestDb => testDb;

        /// <summary>
        /// Never initialised here, so this is null until assigned.
        /// </summary>
        public ArrayList LoopQualifierList { get { return loopQualifierList; } set { loopQualifierList = value; } }

        public string PrecodeMask { get { return precodeMask; } set { precodeMask = value; } }

        public string ColumnPrecodeMask { get { return columnPrecodeMask; } set { columnPrecodeMask = value; } }

        public string QuestionMask { get { return questionMask; } set { questionMask = value; } }

        public int MaskId { get { return maskId; } set { maskId = value; } }

        public DeclaratorDictionary Declarators => declarators;

        public VariableDataType StmtType
        {
            get { return stmtType; }
            set { stmtType = value; }
        }

        public VarColCollection VarCols => varCols;

        public ConstraintCollection ScriptConstraints { get =>scriptConstraints; 
            set => scriptConstraints = value;
        }
        
        public ConstraintCollection LogicalConstraints { get => logicalConstraints; 
            set => logicalConstraints = value;
        }
        
        public ConstraintCollection PasswordConstraints { get => passwordConstraints; 
            set => passwordConstraints = value;
        }

        public ConstraintCollection ControlMultiItemsSelectedConstraints { get => multiItemsSelectedConstraints; 
            set => multiItemsSelectedConstraints = value;
        }

        public ConstraintCollection XssSafeConstraints { get => xssSafeConstraints; 
            set => xssSafeConstraints = value;
        }

        public ConstraintCollection DateConstraints { get => _DateConstraints; 
            set => _DateConstraints = value;
        }

        public ConstraintCollection EmailOpenConstraints { get; set; }

        public ConstraintCollection NumConstraints { get => numConstraints;  
            set => numConstraints = value;
        }

        public ConstraintCollection ControlMultiSumConstraints { get => multiSumConstraints; 
            set => multiSumConstraints = value;
        }

        public ConstraintCollection SizeConstraints { get => sizeConstraints;
            set => sizeConstraints = value;
        }

        public Question Question { get => question; 
            set => question = value;
        }

        /// <summary>
        /// True once Question is assigned. VisualElement returns that same object.
        /// </summary>
        public bool HasVisualElement => Question != null;

        /// <summary>
        /// Reachable only through IConvertable; it reads and writes the scratchBuf field.
        /// </summary>
        object IConvertable.ScratchBuf { get { return scratchBuf; } set { scratchBuf = value; } }

        void IConvertable.Traverse(IParseTreeConverter converter) => converter.QuestionAction(this);

        public int QuestionMaskId { get { return questionMaskId; } set { questionMaskId = value; } }

        /// <summary>
        /// Caches the first non-empty DependancyLoopName found in varCols order. For columns with
        /// "", "L1" and "L2" it returns "L1". When none is found, the cache stays empty and each
        /// later read scans again. Once a name is cached, later changes to varCols are not seen.
        /// </summary>
        public string DependancyLoopName
        {
            get
            {
                if (string.IsNullOrEmpty(_deploopname))
                {
                    foreach (VarCol col in varCols)
                    {
                        if (!string.IsNullOrEmpty(col.DependancyLoopName))
                        {
                            _deploopname = col.DependancyLoopName;
                            break;
                        }
                    }
                }

                return _deploopname;
            }
        }

        /// <summary>
        /// Caches the first positive DependancyTableId in varCols; zero and negative ids are
        /// skipped. For ids 0, -1 and 7 it returns 7. A result of 0 means none was found, and the
        /// next read scans again.
        /// </summary>
        public int DependancyTableId
        {
            get
            {
                if (_deptableid == 0)
                {
                    foreach (VarCol col in varCols)
                    {
                        if (col.DependancyTableId > 0)
                        {
                            _deptableid = col.DependancyTableId;
                            break;
                        }
                    }
                }

                return _deptableid;
            }
        }

        public string DefaultAnswerPrecode { get => _DefaultAnswerPrecode; 
            set => _DefaultAnswerPrecode = value;
        }
        
        public string RefusedAnswerPrecode { get => _RefusedAnswerPrecode; 
            set => _RefusedAnswerPrecode = value;
        }


        public bool NotPerformDataCleaningOnMasking
        {
            get { return notPerformDataCleaningOnMasking; }
            set { notPerformDataCleaningOnMasking = value; }
        }

        public VisualElement VisualElement => Question;

        private readonly List<SkipStatement> skipStatements = new List<SkipStatement>();

        private QuestionType questionType;

        /// <summary>
        /// Not serialized: after deserialization UniqueIdentifier is null and TestDb is false.
        /// </summary>
        [NonSerialized] private string uniqueIdentifier;
        [NonSerialized] private bool testDb;
        private ArrayList loopQualifierList;

        /// <summary>
        /// Masks and maskId are also not serialized and read as null or 0 after deserialization.
        /// </summary>
        [NonSerialized] private string precodeMask;
        [NonSerialized] private string questionMask;
        [NonSerialized] private string columnPrecodeMask;
        [NonSerialized] private int maskId;
        private int columnMaskId;

        private readonly DeclaratorDictionary declarators = new DeclaratorDictionary();
        private VariableDataType stmtType;
        private readonly VarColCollection varCols = new VarColCollection();
        private ConstraintCollection scriptConstraints = new ConstraintCollection();
        private ConstraintCollection logicalConstraints = new ConstraintCollection();
        private ConstraintCollection passwordConstraints = new ConstraintCollection();
        private ConstraintCollection multiItemsSelectedConstraints = new ConstraintCollection();
        private ConstraintCollection xssSafeConstraints = new ConstraintCollection();
        private ConstraintCollection _DateConstraints = new ConstraintCollection();
        private ConstraintCollection numConstraints = new ConstraintCollection();
        private ConstraintCollection multiSumConstraints = new ConstraintCollection();
        private Question question;
        private ConstraintCollection sizeConstraints = new ConstraintCollection();
        private int questionMaskId;
        /// <summary>
        /// Not serialized, so both caches come back empty or 0 and are recomputed from varCols on
        /// the next read.
        /// </summary>
        [NonSerialized] private string _deploopname;
        [NonSerialized] private int _deptableid;

        private string _DefaultAnswerPrecode;
        private string _RefusedAnswerPrecode;
        private bool notPerformDataCleaningOnMasking;
    }
}
