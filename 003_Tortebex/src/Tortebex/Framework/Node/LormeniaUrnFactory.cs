/*
 * Each method forwards its arguments by name to a LormeniaUrn constructor and adds no checks of
 * its own, beyond what EntityId enforces when a caller builds one. Project ids alone are
 * normalized to a single lowercase "p" prefix. Other string ids pass through unchanged, and a null
 * one is forwarded as null. The default version differs between overloads: it is null in most, and
 * 0 in CreateProjectsWithDatabaseTypeUrn and in the entity overload of CreateSurveyLayoutsUrn, so
 * picking an overload also picks a version.
 */
using System;
using System.Globalization;

namespace Tortebex.Framework.Node
{
    /// <summary>
    /// Factory for every LormeniaUrn the app builds. Each method pairs one collection name below
    /// with optional resource id, entity id, precode and version. Integer ids are formatted with
    /// the invariant culture, so a urn never depends on the device locale.
    /// </summary>
    [CLSCompliant(true)]
    public static class LormeniaUrnFactory
    {
        /// <summary>
        /// These are const, so other assemblies that read them copy the value at compile time and
        /// must be rebuilt if a name changes.
        /// </summary>
        public const string ProjectsResourceCollectionName = "projects";
        public const string ActionManagementProgramResourceCollectionName = "amprogram";
        public const string SurveyLayoutsResourceCollectionName = "surveylayouts";
        public const string PanelPortalsResourceCollectionName = "panelportals";
        public const string HubDesignResourceCollectionName = "hubdesigns";
        public const string HubMartResourceCollectionName = "hubmarts";
        public const string HubResourceCollectionName = "hubs";
        public const string CompanyResourcesCollectionName = "companyresources";
        public const string DbSchemasResourceCollectionName = "dbschemas";
        public const string SourceRelationsResourceCollectionName = "sourcerelations";
        public const string DbHierarchiesResourceCollectionName = "dbhierarchies";
        public const string DbTablesResourceCollectionName = "dbtables";
        public const string HierarchiesResourceCollectionName = "hierarchies";
        public const string ReportsResourceCollectionName = "reports";
        public const string ComparisonResourceCollectionName = "comparisons";
        public const string VariableCollection = "variable";
        public const string FiltersCollectionName = "filters";
        public const string ContactsCollectionName = "contacts";
        public const string EndUsersCollectionName = "endusers";
        public const string ProjectBoardsResourceCollectionName = "projectboards";

        /// <summary>
        /// Names the whole collection, with no resource identifier, entity or version.
        /// </summary>
        public static LormeniaUrn CreateProjectsUrn()
        {
            return new LormeniaUrn(ProjectsResourceCollectionName);
        }

        /// <summary>
        /// The program id becomes the resource identifier; no entity or version is set.
        /// </summary>
        public static LormeniaUrn CreateActionManagementProgamUrn(int programId)
        {
            return new LormeniaUrn(ActionManagementProgramResourceCollectionName, resourceIdentifier: programId.ToString(CultureInfo.InvariantCulture));
        }

        public static LormeniaUrn CreateProjectsUrn(string projectId, int? version = null)
        {
            return new LormeniaUrn(resourceCollectionName: ProjectsResourceCollectionName, resourceIdentifier: ProjectIdWithPrefix(projectId), version: version);
        }

        /// <summary>
        /// TrimStart drops every leading 'p' or 'P' before one lowercase 'p' is added, so "123",
        /// "P123" and "pp123" all become "p123". A null projectId throws NullReferenceException
        /// here.
        /// </summary>
        private static string ProjectIdWithPrefix(string projectId)
        {
            return $"p{projectId.TrimStart('p', 'P')}";
        }

        public static LormeniaUrn CreateProjectsUrn(string projectId, EntityId entityId, int? version = null)
        {
            return new LormeniaUrn(resourceCollectionName: ProjectsResourceCollectionName, resourceIdentifier: ProjectIdWithPrefix(projectId), entityId: entityId, version: version);
        }

        /// <summary>
        /// The precode becomes the urn's fragment.
        /// </summary>
        public static LormeniaUrn CreateProjectsUrn(string projectId, EntityId entityId, string precode, int? version = null)
        {
            return new LormeniaUrn(resourceCollectionName: ProjectsResourceCollectionName, resourceIdentifier: ProjectIdWithPrefix(projectId), entityId: entityId, fragment: precode, version: version);
        }

        /// <summary>
        /// The entity id is "test" or "prod", and the call goes through the entity overload, so the
        /// project prefix is applied. Version defaults to 0 here, not null.
        /// </summary>
        public static LormeniaUrn CreateProjectsWithDatabaseTypeUrn(string projectId, bool isTestDb, int? version = 0)
        {
            return CreateProjectsUrn(projectId, new EntityId(isTestDb ? "test" : "prod"), version);
        }

        public static LormeniaUrn CreateReportsUrn(int reportNumber)
        {
            return new LormeniaUrn(resourceCollectionName: ReportsResourceCollectionName, resourceIdentifier: reportNumber.ToString(CultureInfo.InvariantCulture));
        }

        public static LormeniaUrn CreateSurveyLayoutsUrn()
        {
            return new LormeniaUrn(resourceCollectionName: SurveyLayoutsResourceCollectionName);
        }

        /// <summary>
        /// Unlike project ids, the survey layout id gets no prefix.
        /// </summary>
        public static LormeniaUrn CreateSurveyLayoutsUrn(string surveylayoutId, int? version = null)
        {
            return new LormeniaUrn(resourceCollectionName: SurveyLayoutsResourceCollectionName, resourceIdentifier: surveylayoutId, version: version);
        }

        /// <summary>
        /// Version defaults to 0 here, so leaving it out gives a different urn from the overload
        /// above, which passes null.
        /// </summary>
        public static LormeniaUrn CreateSurveyLayoutsUrn(string surveylayoutId, EntityId entityId, int? version = 0)
        {
            return new LormeniaUrn(resourceCollectionName: SurveyLayoutsResourceCollectionName, resourceIdentifier: surveylayoutId, entityId: entityId, version: version);
        }

        public static LormeniaUrn CreatePanelPortalsUrn()
        {
            return new LormeniaUrn(resourceCollectionName: PanelPortalsResourceCollectionName);
        }

        public static LormeniaUrn CreatePanelPortalsUrn(string panelportalId)
        {
            return new LormeniaUrn(resourceCollectionName: PanelPortalsResourceCollectionName, resourceIdentifier: panelportalId);
        }

        public static LormeniaUrn CreatePanelPortalsUrn(string panelportalId, EntityId entityId)
        {
            return new LormeniaUrn(resourceCollectionName: PanelPortalsResourceCollectionName, resourceIdentifier: panelportalId, entityId: entityId);
        }

        /// <summary>
        /// All parameters are optional; called with none, it names the whole collection like the
        /// parameterless factories.
        /// </summary>
        public static LormeniaUrn CreateHubDesignUrn(string hubDesignId = null, EntityId entityId = null)
        {
            return new LormeniaUrn(resourceCollectionName: HubDesignResourceCollectionName, resourceIdentifier: hubDesignId, entityId: entityId);
        }

        public static LormeniaUrn CreateHubMartUrn(string hubMartId = null, EntityId entityId = null)
        {
            return new LormeniaUrn(resourceCollectionName: HubMartResourceCollectionName, resourceIdentifier: hubMartId, entityId: entityId);
        }

        public static LormeniaUrn CreateHubsUrn(string hubId = null, EntityId entityId = null)
        {
            return new LormeniaUrn(resourceCollectionName: HubResourceCollectionName, resourceIdentifier: hubId, entityId: entityId);
        }

        /// <summary>
        /// Company, schema, source and contact ids are strings passed on unchanged; a null id is
        /// forwarded, not rejected.
        /// </summary>
        public static LormeniaUrn CreateCompanyResourcesUrn(string companyId)
        {
            return new LormeniaUrn(resourceCollectionName: CompanyResourcesCollectionName, resourceIdentifier: companyId);
        }

        public static LormeniaUrn CreateDbSchemasUrn(string schemaId)
        {
            return new LormeniaUrn(resourceCollectionName: DbSchemasResourceCollectionName, resourceIdentifier: schemaId);
        }

        /// <summary>
        /// Hierarchy and table ids are ints, whereas CreateDbSchemasUrn takes its string id as
        /// given.
        /// </summary>
        public static LormeniaUrn CreateDbHierarchiesUrn(int hierarchyId)
        {
            return new LormeniaUrn(resourceCollectionName: DbHierarchiesResourceCollectionName, resourceIdentifier: hierarchyId.ToString(CultureInfo.InvariantCulture));
        }

        public static LormeniaUrn CreateDbTablesUrn(int tableId)
        {
            return new LormeniaUrn(resourceCollectionName: DbTablesResourceCollectionName, resourceIdentifier: tableId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Both ids are required by the signature, but neither is checked for null here.
        /// </summary>
        public static LormeniaUrn CreateSourceRelationsUrn(string sourceId, EntityId entityId)
        {
            return new LormeniaUrn(resourceCollectionName: SourceRelationsResourceCollectionName, resourceIdentifier: sourceId, entityId: entityId);
        }

        /// <summary>
        /// Passing no entityId yields a urn for the hierarchy itself.
        /// </summary>
        public static LormeniaUrn CreateHierarchiesUrn(int hierarchyId, EntityId entityId = null)
        {
            return new LormeniaUrn(resourceCollectionName: HierarchiesResourceCollectionName, resourceIdentifier: hierarchyId.ToString(CultureInfo.InvariantCulture), entityId: entityId);
        }

        public static LormeniaUrn CreateContactsUrn(string contactDatabaseId)
        {
            return new LormeniaUrn(resourceCollectionName: ContactsCollectionName, resourceIdentifier: contactDatabaseId);
        }

        public static LormeniaUrn CreateEndUserUrn(int userId)
        {
            return new LormeniaUrn(resourceCollectionName: EndUsersCollectionName, resourceIdentifier: userId.ToString(CultureInfo.InvariantCulture));
        }
    }
}
