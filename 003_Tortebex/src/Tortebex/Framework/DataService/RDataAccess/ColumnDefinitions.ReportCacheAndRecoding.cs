/*
 * Describes, as static members of nested classes inside the ColumnDefinitions struct, the columns
 * of several database tables: report cache pages and images, weight models, recoded variables with
 * their categories and per-language category texts, and templates. Each class builds one
 * ColumnDefinition per column in static field initializers and ties it to its entry in
 * TableDefinitions. Every class except template also has a static constructor that registers each
 * column twice: by name in a Hashtable for lookup, and in an ArrayList that keeps column order.
 * The GetColumns and GetOrderedColumns overrides hand out those shared static collections, so
 * every instance of a class sees the same data.
 */
namespace Tortebex.Framework.DataService.RDataAccess 
{
   using System;
   using System.Data.SqlClient;
   using System.Collections;
   using Tortebex.Framework.Common;


   public partial struct ColumnDefinitions
   {

      /// <summary>
      /// Columns of the ReportCache table. ReportId, PageId, LanguageId and CultureName are built
      /// with the eighth constructor argument set to true. Apart from ReportCacheImages, every
      /// other class here sets that argument on its first column only.
      /// </summary>
      public class ReportCache : ColumnDefinitionCollection
      {
         /// <summary>
         /// Name-to-definition map filled by the static constructor. The keys are the exact column
         /// strings, and Hashtable's default comparer is case-sensitive, so a lookup for "reportid"
         /// finds nothing and returns null.
         /// </summary>
         private static readonly Hashtable Columns = new Hashtable();
         /// <summary>
         /// Holds the same definitions as Columns, but in registration order, because a Hashtable
         /// keeps no ordering; index 0 is ReportId and index 6 is ExpirationTicks.
         /// </summary>
         private static readonly ArrayList OrderedColumns = new ArrayList();

         // Generate the column collection for this table from the table definition
         // and then add the columns and the ordered column.
         public static ColumnDefinition ReportId                   = new ColumnDefinition(TableDefinitions.ReportCache, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
         public static ColumnDefinition PageId                     = new ColumnDefinition(TableDefinitions.ReportCache, "PageId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
         public static ColumnDefinition LanguageId                 = new ColumnDefinition(TableDefinitions.ReportCache, "LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
         /// <summary>
         /// CultureName is a VarChar whose first numeric argument is 32, while the column of the
         /// same name in ReportCacheImages uses 50. Its fourth argument is false, unlike the three
         /// columns above it.
         /// </summary>
         public static ColumnDefinition CultureName                = new ColumnDefinition(TableDefinitions.ReportCache, "CultureName", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, true, false);
         public static ColumnDefinition CachedHTML                 = new ColumnDefinition(TableDefinitions.ReportCache, "CachedHTML", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
         public static ColumnDefinition LastCached                 = new ColumnDefinition(TableDefinitions.ReportCache, "LastCached", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
         public static ColumnDefinition ExpirationTicks            = new ColumnDefinition(TableDefinitions.ReportCache, "ExpirationTicks", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, false, false);

         /// <summary>
         /// Runs once, before the class is first used. It runs after all static field initializers,
         /// which execute in textual order, so Columns, OrderedColumns and every ColumnDefinition
         /// field already hold objects when they are registered here. To add a column, add a field
         /// and both lines for it below, keeping the key equal to the name passed to
         /// ColumnDefinition.
         /// </summary>
         static ReportCache()
         {
            // Uses indexer assignment rather than Add, so a repeated key replaces the earlier
            // entry instead of throwing. OrderedColumns would then hold both entries, and the two
            // collections would differ in count.
            Columns["ReportId"] = ReportId;
            OrderedColumns.Add(ReportId);
            Columns["PageId"] = PageId;
            OrderedColumns.Add(PageId);
            Columns["LanguageId"] = LanguageId;
            OrderedColumns.Add(LanguageId);
            Columns["CultureName"] = CultureName;
            OrderedColumns.Add(CultureName);
            Columns["CachedHTML"] = CachedHTML;
            OrderedColumns.Add(CachedHTML);
            Columns["LastCached"] = LastCached;
            OrderedColumns.Add(LastCached);
            Columns["ExpirationTicks"] = ExpirationTicks;
            OrderedColumns.Add(ExpirationTicks);
         }

         /// <summary>
         /// Returns the shared static table itself, not a copy, so a caller that adds or removes
         /// entries changes the result for every later caller in the process.
         /// </summary>
         public override Hashtable GetColumns()
         {
            return Columns;
         } // GetColumns

         /// <summary>
         /// Returns the list in the order the static constructor added the columns, which here
         /// matches the order the fields are declared. Reordering the Add calls changes the order
         /// callers see without affecting GetColumns.
         /// </summary>
         public override ArrayList GetOrderedColumns()
         {
            return OrderedColumns;
         } // GetOrderedColumns

      } // ReportCache Columns

      /// <summary>
      /// Columns of the ReportCacheImages table. It repeats ReportId, PageId and LanguageId from
      /// ReportCache and adds ComponentId; these four take true as the eighth constructor argument.
      /// Its definitions are separate objects from ReportCache's even where the names match,
      /// because each is tied to TableDefinitions.ReportCacheImages.
      /// </summary>
      public class ReportCacheImages : ColumnDefinitionCollection
      {
         /// <summary>
         /// Separate from ReportCache's Columns, because each nested class has its own static
         /// fields; "ReportId" here maps to the ReportCacheImages definition.
         /// </summary>
         private static readonly Hashtable Columns = new Hashtable();
         private static readonly ArrayList OrderedColumns = new ArrayList();

         // Generate the column collection for this table from the table definition
         // and then add the columns and the ordered column.
         public static ColumnDefinition ReportId                   = new ColumnDefinition(TableDefinitions.ReportCacheImages, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
         public static ColumnDefinition PageId                     = new ColumnDefinition(TableDefinitions.ReportCacheImages, "PageId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
         public static ColumnDefinition ComponentId                = new ColumnDefinition(TableDefinitions.ReportCacheImages, "ComponentId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
         public static ColumnDefinition LanguageId                 = new ColumnDefinition(TableDefinitions.ReportCacheImages, "LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
         /// <summary>
         /// ImageStream uses the Image parameter type, and the HashValue column after it is a
         /// VarChar with 50 as its first numeric argument.
         /// </summary>
         public static ColumnDefinition ImageStream                = new ColumnDefinition(TableDefinitions.ReportCacheImages, "ImageStream", TortebexConstants.SqlParamType.Image, true, 0, 0, 0, false, false);
         public static ColumnDefinition HashValue                  = new ColumnDefinition(TableDefinitions.ReportCacheImages, "HashValue", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
         /// <summary>
         /// CultureName is last here but fourth in ReportCache, so code that walks
         /// GetOrderedColumns by position cannot assume the two tables line up.
         /// </summary>
         public static ColumnDefinition CultureName                = new ColumnDefinition(TableDefinitions.ReportCacheImages, "CultureName", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);

         /// <summary>
         /// Registers seven columns in declaration order, so GetOrderedColumns yields ComponentId
         /// at index 2 and CultureName at index 6.
         /// </summary>
         static ReportCacheImages()
         {
            Columns["ReportId"] = ReportId;
            OrderedColumns.Add(ReportId);
            Columns["PageId"] = PageId;
            OrderedColumns.Add(PageId);
            Columns["ComponentId"] = ComponentId;
            OrderedColumns.Add(ComponentId);
            Columns["LanguageId"] = LanguageId;
            OrderedColumns.Add(LanguageId);
            Columns["ImageStream"] = ImageStream;
            OrderedColumns.Add(ImageStream);
            Columns["HashValue"] = HashValue;
            OrderedColumns.Add(HashValue);
            Columns["CultureName"] = CultureName;
            OrderedColumns.Add(CultureName);
         }

         /// <summary>
         /// Behaves like ReportCache.GetColumns: the returned Hashtable is the static field itself.
         /// </summary>
         public override Hashtable GetColumns()
         {
            return Columns;
         } // GetColumns

         /// <summary>
         /// Positions follow the Add calls in the static constructor, starting with ReportId at
         /// index 0.
         /// </summary>
         public override ArrayList GetOrderedColumns()
         {
            return OrderedColumns;
         } // GetOrderedColumns

      } // ReportCacheImages Columns

      /// <summary>
      /// Columns of the weightmodel table, with member names kept in lower case as written. The
      /// keys in Columns match these names exactly, including the underscore in last_calculated.
      /// Only modelid takes true as the eighth constructor argument.
      /// </summary>
      public class weightmodel : ColumnDefinitionCollection
      {
         /// <summary>
         /// Unlike the Columns and OrderedColumns of the other classes here, these two fields are
         /// not readonly, so the references can be reassigned. Callers receive whatever object the
         /// field points to when a getter runs.
         /// </summary>
         private static Hashtable Columns = new Hashtable();
         private static ArrayList OrderedColumns = new ArrayList();

         // Generate the column collection for this table from the table definition
         // and then add the columns and the ordered column.
         public static ColumnDefinition modelid = new ColumnDefinition(TableDefinitions.weightmodel, "modelid", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
         public static ColumnDefinition modelname = new ColumnDefinition(TableDefinitions.weightmodel, "modelname", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, false, false);
         public static ColumnDefinition sqlcase = new ColumnDefinition(TableDefinitions.weightmodel, "sqlcase", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition poetid = new ColumnDefinition(TableDefinitions.weightmodel, "poetid", TortebexConstants.SqlParamType.Long, true, 0, 0, 0, false, false);
         public static ColumnDefinition formname = new ColumnDefinition(TableDefinitions.weightmodel, "formname", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
         /// <summary>
         /// modeltype is a VarChar whose first numeric argument is 1, the smallest size given to
         /// any VarChar column in this file.
         /// </summary>
         public static ColumnDefinition modeltype = new ColumnDefinition(TableDefinitions.weightmodel, "modeltype", TortebexConstants.SqlParamType.VarChar, false, 1, 0, 0, false, false);
         public static ColumnDefinition weightmodelident = new ColumnDefinition(TableDefinitions.weightmodel, "weightmodelident", TortebexConstants.SqlParamType.VarChar, false, 32, 0, 0, false, false);
         public static ColumnDefinition last_calculated = new ColumnDefinition(TableDefinitions.weightmodel, "last_calculated", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);

         /// <summary>
         /// Registers the eight weightmodel columns. Each string key repeats the name given to its
         /// ColumnDefinition, so renaming a column means changing both the constructor argument and
         /// the key here.
         /// </summary>
         static weightmodel()
         {
            Columns["modelid"] = modelid;
            OrderedColumns.Add(modelid);
            Columns["modelname"] = modelname;
            OrderedColumns.Add(modelname);
            Columns["sqlcase"] = sqlcase;
            OrderedColumns.Add(sqlcase);
            Columns["poetid"] = poetid;
            OrderedColumns.Add(poetid);
            Columns["formname"] = formname;
            OrderedColumns.Add(formname);
            Columns["modeltype"] = modeltype;
            OrderedColumns.Add(modeltype);
            Columns["weightmodelident"] = weightmodelident;
            OrderedColumns.Add(weightmodelident);
            Columns["last_calculated"] = last_calculated;
            OrderedColumns.Add(last_calculated);
         }

         /// <summary>
         /// Returns the shared Hashtable built by the static constructor, keyed by the lower-case
         /// names.
         /// </summary>
         public override Hashtable GetColumns()
         {
            return Columns;
         } // GetColumns

         /// <summary>
         /// Returns the columns in registration order, from modelid at index 0 to last_calculated
         /// at index 7.
         /// </summary>
         public override ArrayList GetOrderedColumns()
         {
            return OrderedColumns;
         } // GetOrderedColumns

      } // weightmodel Columns

      /// <summary>
      /// Columns of the RecodedVariable table. RecodedVariableId is the only column built with the
      /// eighth constructor argument true. TopNodeId and TemplateReference are also Guid columns
      /// but pass false there.
      /// </summary>
      public class RecodedVariable : ColumnDefinitionCollection
      {
         private static readonly Hashtable Columns = new Hashtable();
         private static readonly ArrayList OrderedColumns = new ArrayList();

         // Generate the column collection for this table from the table definition
         // and then add the columns and the ordered column.
         public static ColumnDefinition RecodedVariableId          = new ColumnDefinition(TableDefinitions.RecodedVariable, "RecodedVariableId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
         /// <summary>
         /// FormId is a VarChar rather than a Guid. It passes false as the fourth argument, which
         /// RecodedVariableIdent and RecodedVariableName set to true.
         /// </summary>
         public static ColumnDefinition FormId                     = new ColumnDefinition(TableDefinitions.RecodedVariable, "FormId", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
         public static ColumnDefinition RecodedVariableIdent       = new ColumnDefinition(TableDefinitions.RecodedVariable, "RecodedVariableIdent", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, false, false);
         /// <summary>
         /// RecodedVariableName uses NVarChar with 255, while the neighbouring identifier strings
         /// use VarChar with 50.
         /// </summary>
         public static ColumnDefinition RecodedVariableName        = new ColumnDefinition(TableDefinitions.RecodedVariable, "RecodedVariableName", TortebexConstants.SqlParamType.NVarChar, true, 255, 0, 0, false, false);
         public static ColumnDefinition TopNodeId                  = new ColumnDefinition(TableDefinitions.RecodedVariable, "TopNodeId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
         /// <summary>
         /// IsTemplate is Bool and TemplateReference is a Guid; both pass false as the fourth
         /// argument.
         /// </summary>
         public static ColumnDefinition IsTemplate                 = new ColumnDefinition(TableDefinitions.RecodedVariable, "IsTemplate", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
         public static ColumnDefinition TemplateReference          = new ColumnDefinition(TableDefinitions.RecodedVariable, "TemplateReference", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
         public static ColumnDefinition DataSourceFormType         = new ColumnDefinition(TableDefinitions.RecodedVariable, "DataSourceFormType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
         public static ColumnDefinition ProjectNodeIdent           = new ColumnDefinition(TableDefinitions.RecodedVariable, "ProjectNodeIdent", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);

         /// <summary>
         /// Registers nine columns; in OrderedColumns, DataSourceFormType lands at index 7 and
         /// ProjectNodeIdent at index 8.
         /// </summary>
         static RecodedVariable()
         {
            Columns["RecodedVariableId"] = RecodedVariableId;
            OrderedColumns.Add(RecodedVariableId);
            Columns["FormId"] = FormId;
            OrderedColumns.Add(FormId);
            Columns["RecodedVariableIdent"] = RecodedVariableIdent;
            OrderedColumns.Add(RecodedVariableIdent);
            Columns["RecodedVariableName"] = RecodedVariableName;
            OrderedColumns.Add(RecodedVariableName);
            Columns["TopNodeId"] = TopNodeId;
            OrderedColumns.Add(TopNodeId);
            Columns["IsTemplate"] = IsTemplate;
            OrderedColumns.Add(IsTemplate);
            Columns["TemplateReference"] = TemplateReference;
            OrderedColumns.Add(TemplateReference);
            Columns["DataSourceFormType"] = DataSourceFormType;
            OrderedColumns.Add(DataSourceFormType);
            Columns["ProjectNodeIdent"] = ProjectNodeIdent;
            OrderedColumns.Add(ProjectNodeIdent);
         }

         /// <summary>
         /// Returns the static table shared by all callers, so changes made through it are visible
         /// everywhere.
         /// </summary>
         public override Hashtable GetColumns()
         {
            return Columns;
         } // GetColumns

         public override ArrayList GetOrderedColumns()
         {
            return OrderedColumns;
         } // GetOrderedColumns

      } // RecodedVariable Columns

      /// <summary>
      /// Columns of the RecodedCategory table. The RecodedVariableId here is a different
      /// ColumnDefinition from the one in RecodedVariable: it is tied to
      /// TableDefinitions.RecodedCategory and passes false as the eighth argument.
      /// </summary>
      public class RecodedCategory : ColumnDefinitionCollection
      {
         private static readonly Hashtable Columns = new Hashtable();
         private static readonly ArrayList OrderedColumns = new ArrayList();

         // Generate the column collection for this table from the table definition
         // and then add the columns and the ordered column.
         public static ColumnDefinition RecodedCategoryId          = new ColumnDefinition(TableDefinitions.RecodedCategory, "RecodedCategoryId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
         public static ColumnDefinition RecodedVariableId          = new ColumnDefinition(TableDefinitions.RecodedCategory, "RecodedVariableId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
         /// <summary>
         /// The column name and its key are both the string "Order", the same word as the SQL
         /// keyword. The string is passed unchanged to ColumnDefinition.
         /// </summary>
         public static ColumnDefinition Order                      = new ColumnDefinition(TableDefinitions.RecodedCategory, "Order", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
         /// <summary>
         /// ExpressionXml uses NText with a first numeric argument of 0, like CachedHTML in
         /// ReportCache.
         /// </summary>
         public static ColumnDefinition ExpressionXml              = new ColumnDefinition(TableDefinitions.RecodedCategory, "ExpressionXml", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);

         /// <summary>
         /// Registers four columns in declaration order: RecodedCategoryId, RecodedVariableId,
         /// Order, ExpressionXml.
         /// </summary>
         static RecodedCategory()
         {
            Columns["RecodedCategoryId"] = RecodedCategoryId;
            OrderedColumns.Add(RecodedCategoryId);
            Columns["RecodedVariableId"] = RecodedVariableId;
            OrderedColumns.Add(RecodedVariableId);
            Columns["Order"] = Order;
            OrderedColumns.Add(Order);
            Columns["ExpressionXml"] = ExpressionXml;
            OrderedColumns.Add(ExpressionXml);
         }

         public override Hashtable GetColumns()
         {
            return Columns;
         } // GetColumns

         public override ArrayList GetOrderedColumns()
         {
            return OrderedColumns;
         } // GetOrderedColumns

      } // RecodedCategory Columns

      /// <summary>
      /// Columns of the RecodedCategoryLang table. Next to the RecodedCategoryLangId column, which
      /// is the only one with the eighth argument true, RecodedCategoryId and LanguageId are
      /// separate columns, each passing true as the fourth argument.
      /// </summary>
      public class RecodedCategoryLang : ColumnDefinitionCollection
      {
         private static readonly Hashtable Columns = new Hashtable();
         private static readonly ArrayList OrderedColumns = new ArrayList();

         // Generate the column collection for this table from the table definition
         // and then add the columns and the ordered column.
         public static ColumnDefinition RecodedCategoryLangId      = new ColumnDefinition(TableDefinitions.RecodedCategoryLang, "RecodedCategoryLangId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
         public static ColumnDefinition RecodedCategoryId          = new ColumnDefinition(TableDefinitions.RecodedCategoryLang, "RecodedCategoryId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
         public static ColumnDefinition LanguageId                 = new ColumnDefinition(TableDefinitions.RecodedCategoryLang, "LanguageId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
         /// <summary>
         /// Text is NVarChar with 500, the largest first numeric argument in this file.
         /// </summary>
         public static ColumnDefinition Text                       = new ColumnDefinition(TableDefinitions.RecodedCategoryLang, "Text", TortebexConstants.SqlParamType.NVarChar, false, 500, 0, 0, false, false);

         /// <summary>
         /// Registers four columns; GetOrderedColumns returns Text last, at index 3.
         /// </summary>
         static RecodedCategoryLang()
         {
            Columns["RecodedCategoryLangId"] = RecodedCategoryLangId;
            OrderedColumns.Add(RecodedCategoryLangId);
            Columns["RecodedCategoryId"] = RecodedCategoryId;
            OrderedColumns.Add(RecodedCategoryId);
            Columns["LanguageId"] = LanguageId;
            OrderedColumns.Add(LanguageId);
            Columns["Text"] = Text;
            OrderedColumns.Add(Text);
         }

         /// <summary>
         /// Returns the same static Hashtable on every call; a key that was not registered gives
         /// null.
         /// </summary>
         public override Hashtable GetColumns()
         {
            return Columns;
         } // GetColumns

         public override ArrayList GetOrderedColumns()
         {
            return OrderedColumns;
         } // GetOrderedColumns

      } // RecodedCategoryLang Columns

      public partial class template : ColumnDefinitionCollection
      {
         // Generate the column collection for this table from the table definition
         // and then add the columns and the ordered column.
         private static readonly Hashtable Columns = new Hashtable();
         /// <summary>
         /// Unlike the other classes here, template is declared partial and has no static
         /// constructor in this declaration. Both collections start empty, and no statement here
         /// adds the ColumnDefinition fields below to them.
         /// </summary>
         private static readonly ArrayList OrderedColumns = new ArrayList();
         /// <summary>
         /// ID is a VarChar with 50 rather than a Guid, and it is the only template column with the
         /// eighth argument true.
         /// </summary>
         public static ColumnDefinition ID = new ColumnDefinition(TableDefinitions.template, "ID", TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, true, false);
         public static ColumnDefinition company = new ColumnDefinition(TableDefinitions.template, "company", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
         public static ColumnDefinition name = new ColumnDefinition(TableDefinitions.template, "name", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
         public static ColumnDefinition descr = new ColumnDefinition(TableDefinitions.template, "descr", TortebexConstants.SqlParamType.VarChar, false, 200, 0, 0, false, false);
         public static ColumnDefinition bodyattrs = new ColumnDefinition(TableDefinitions.template, "bodyattrs", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition errorattrs = new ColumnDefinition(TableDefinitions.template, "errorattrs", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition gridcolor = new ColumnDefinition(TableDefinitions.template, "gridcolor", TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false);
         public static ColumnDefinition vlabelattrs = new ColumnDefinition(TableDefinitions.template, "vlabelattrs", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition hlabelattrs = new ColumnDefinition(TableDefinitions.template, "hlabelattrs", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition pageheader = new ColumnDefinition(TableDefinitions.template, "pageheader", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition pagefooter = new ColumnDefinition(TableDefinitions.template, "pagefooter", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition iformheader = new ColumnDefinition(TableDefinitions.template, "iformheader", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         /// <summary>
         /// iformbody and dformbody use the Image parameter type, while their header and footer
         /// neighbours use Text.
         /// </summary>
         public static ColumnDefinition iformbody = new ColumnDefinition(TableDefinitions.template, "iformbody", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
         public static ColumnDefinition iformfooter = new ColumnDefinition(TableDefinitions.template, "iformfooter", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition dformheader = new ColumnDefinition(TableDefinitions.template, "dformheader", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition dformbody = new ColumnDefinition(TableDefinitions.template, "dformbody", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
         public static ColumnDefinition dformfooter = new ColumnDefinition(TableDefinitions.template, "dformfooter", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         /// <summary>
         /// progressattrs, progressbgcolor and progressimage are the only template columns besides
         /// ID with the fourth argument true. progressattrs also passes 100 despite its Text type,
         /// where every other Text column here passes 0.
         /// </summary>
         public static ColumnDefinition progressattrs = new ColumnDefinition(TableDefinitions.template, "progressattrs", TortebexConstants.SqlParamType.Text, true, 100, 0, 0, false, false);
         public static ColumnDefinition progressbgcolor = new ColumnDefinition(TableDefinitions.template, "progressbgcolor", TortebexConstants.SqlParamType.VarChar, true, 10, 0, 0, false, false);
         public static ColumnDefinition progressimage = new ColumnDefinition(TableDefinitions.template, "progressimage", TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false);
         public static ColumnDefinition reportheader = new ColumnDefinition(TableDefinitions.template, "reportheader", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition reportfooter = new ColumnDefinition(TableDefinitions.template, "reportfooter", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition reportlightcolor = new ColumnDefinition(TableDefinitions.template, "reportlightcolor", TortebexConstants.SqlParamType.VarChar, false, 10, 0, 0, false, false);
         public static ColumnDefinition reportdarkcolor = new ColumnDefinition(TableDefinitions.template, "reportdarkcolor", TortebexConstants.SqlParamType.VarChar, false, 10, 0, 0, false, false);
         public static ColumnDefinition reportleftwidth = new ColumnDefinition(TableDefinitions.template, "reportleftwidth", TortebexConstants.SqlParamType.VarChar, false, 10, 0, 0, false, false);
         public static ColumnDefinition pvmenuheader = new ColumnDefinition(TableDefinitions.template, "pvmenuheader", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition pvmenufooter = new ColumnDefinition(TableDefinitions.template, "pvmenufooter", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition pvmenulightcolor = new ColumnDefinition(TableDefinitions.template, "pvmenulightcolor", TortebexConstants.SqlParamType.VarChar, false, 10, 0, 0, false, false);
         public static ColumnDefinition pvmenudarkcolor = new ColumnDefinition(TableDefinitions.template, "pvmenudarkcolor", TortebexConstants.SqlParamType.VarChar, false, 10, 0, 0, false, false);
         public static ColumnDefinition pvmenubgcolor = new ColumnDefinition(TableDefinitions.template, "pvmenubgcolor", TortebexConstants.SqlParamType.VarChar, false, 10, 0, 0, false, false);
         public static ColumnDefinition title = new ColumnDefinition(TableDefinitions.template, "title", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition prehtml = new ColumnDefinition(TableDefinitions.template, "prehtml", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition htmlattributes = new ColumnDefinition(TableDefinitions.template, "htmlattributes", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition pbarblock = new ColumnDefinition(TableDefinitions.template, "pbarblock", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition gerrorblock = new ColumnDefinition(TableDefinitions.template, "gerrorblock", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition pageheader2 = new ColumnDefinition(TableDefinitions.template, "pageheader2", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition loginheader = new ColumnDefinition(TableDefinitions.template, "loginheader", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         public static ColumnDefinition loginfooter = new ColumnDefinition(TableDefinitions.template, "loginfooter", TortebexConstants.SqlParamType.Text, false, 0, 0, 0, false, false);
         /// <summary>
         /// The lpform header, body and footer all use Image, unlike the iform and dform groups,
         /// where only the body does.
         /// </summary>
         public static ColumnDefinition lpformheader = new ColumnDefinition(TableDefinitions.template, "lpformheader", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
         public static ColumnDefinition lpformbody = new ColumnDefinition(TableDefinitions.template, "lpformbody", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
         public static ColumnDefinition lpformfooter = new ColumnDefinition(TableDefinitions.template, "lpformfooter", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
      }
   }
}
