using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using Fenvato.Authorization.DataModel;

// Assembly-level metadata that the entity classes rely on: the schema marker, and one
// EdmRelationshipAttribute per association of AuthorizationDataModel.edmx.
[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("AuthorizationDataModel", "AuthorizationService", "Authorization", RelationshipMultiplicity.Many, typeof(Authorization), "Service", RelationshipMultiplicity.ZeroOrOne, typeof(Service))]
[assembly: EdmRelationshipAttribute("AuthorizationDataModel", "AuthorizationApplication", "Authorization", RelationshipMultiplicity.Many, typeof(Authorization), "Application", RelationshipMultiplicity.ZeroOrOne, typeof(Application))]
