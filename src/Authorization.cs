/*
 * Entity linking a client to an application and a service, keyed by Id, holding a corporate id, a
 * Pcc code, a client id, an application version and an Authorized flag. Each Authorization points
 * to at most one Service through AuthorizationService and at most one Application through
 * AuthorizationApplication. Each link is exposed twice: as the entity itself and as its
 * EntityReference. Scalar setters run the hook, notice, validated write, notice, hook sequence,
 * and AuthorizationMetadata adds length and required rules for the four strings.
 */
namespace Fenvato.Authorization.DataModel
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    [Serializable()]
    [DataContract(IsReference = true)]
    #region metadata
    [MetadataType(typeof(AuthorizationMetadata))]
    #endregion
    [ EdmEntityTypeAttribute(NamespaceName="AuthorizationDataModel", Name="Authorization")]
    public partial class Authorization : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Authorization object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="corporateId">Initial value of the CorporateId property.</param>
        /// <param name="pcc">Initial value of the Pcc property.</param>
        /// <param name="clientId">Initial value of the ClientId property.</param>
        /// <param name="appVersion">Initial value of the AppVersion property.</param>
        /// <param name="authorized">Initial value of the Authorized property.</param>
        public static Authorization CreateAuthorization(int id, string corporateId, string pcc, string clientId, string appVersion, bool authorized)
        {
            // The factory sets only the six scalars, so Services and Application stay null until
            // assigned or loaded. A null for any of the four strings throws from its setter.
            Authorization authorization = new Authorization();
            authorization.Id = id;
            authorization.CorporateId = corporateId;
            authorization.Pcc = pcc;
            authorization.ClientId = clientId;
            authorization.AppVersion = appVersion;
            authorization.Authorized = authorized;
            return authorization;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string CorporateId
        {
            get
            {
                return _CorporateId;
            }
            set
            {
                OnCorporateIdChanging(value);
                ReportPropertyChanging("CorporateId");
                _CorporateId = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CorporateId");
                OnCorporateIdChanged();
            }
        }
        private string _CorporateId;
        partial void OnCorporateIdChanging(string value);
        partial void OnCorporateIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Pcc
        {
            get
            {
                return _Pcc;
            }
            set
            {
                OnPccChanging(value);
                ReportPropertyChanging("Pcc");
                _Pcc = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Pcc");
                OnPccChanged();
            }
        }
        private string _Pcc;
        partial void OnPccChanging(string value);
        partial void OnPccChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string ClientId
        {
            get
            {
                return _ClientId;
            }
            set
            {
                OnClientIdChanging(value);
                ReportPropertyChanging("ClientId");
                _ClientId = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ClientId");
                OnClientIdChanged();
            }
        }
        private string _ClientId;
        partial void OnClientIdChanging(string value);
        partial void OnClientIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string AppVersion
        {
            get
            {
                return _AppVersion;
            }
            set
            {
                OnAppVersionChanging(value);
                ReportPropertyChanging("AppVersion");
                _AppVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AppVersion");
                OnAppVersionChanged();
            }
        }
        private string _AppVersion;
        partial void OnAppVersionChanging(string value);
        partial void OnAppVersionChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool Authorized
        {
            get
            {
                return _Authorized;
            }
            set
            {
                OnAuthorizedChanging(value);
                ReportPropertyChanging("Authorized");
                // Authorized has no equality guard, so setting it to its current value still
                // raises both notices; SetValidValue passes a bool through unchanged.
                _Authorized = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Authorized");
                OnAuthorizedChanged();
            }
        }
        private bool _Authorized;
        partial void OnAuthorizedChanging(bool value);
        partial void OnAuthorizedChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// The property name Services and the end name Service differ. The EDM attribute maps the
        /// property to the Service end of AuthorizationService, which is the many-to-one inverse of
        /// Service.Authorizations.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("AuthorizationDataModel", "AuthorizationService", "Service")]
        public Service Services
        {
            get
            {
                // Reading goes through the EntityReference and returns its Value, which is null
                // when no Service is attached or loaded. Lazy loading is on, as the container's
                // constructors set it, so reading this on a tracked entity may query the store.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Service>("AuthorizationDataModel.AuthorizationService", "Service").Value;
            }
            // Assigning through Value updates both ends: the old Service loses this Authorization
            // from its Authorizations collection and the new one gains it. Assigning null detaches
            // the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Service>("AuthorizationDataModel.AuthorizationService", "Service").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for calls such as Load or for reading EntityKey
        /// without fetching the Service. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember]
        public EntityReference<Service> ServicesReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Service>("AuthorizationDataModel.AuthorizationService", "Service");
            }
            set
            {
                // A null is ignored. A non-null reference is installed as this entity's Service
                // end, which is the path a deserializer takes when it rebuilds the entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Service>("AuthorizationDataModel.AuthorizationService", "Service", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("AuthorizationDataModel", "AuthorizationApplication", "Application")]
        public Application Application
        {
            get
            {
                // Same pattern as Services, for the AuthorizationApplication association: null
                // when nothing is attached or loaded, and a set moves this Authorization between
                // Application.Authorization collections.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Application>("AuthorizationDataModel.AuthorizationApplication", "Application").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Application>("AuthorizationDataModel.AuthorizationApplication", "Application").Value = value;
            }
        }
        /// <summary>
        /// EntityReference for the Application end, hidden from designers like ServicesReference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember]
        public EntityReference<Application> ApplicationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Application>("AuthorizationDataModel.AuthorizationApplication", "Application");
            }
            set
            {
                // Null is ignored here as well, so assigning null never clears the reference; set
                // Application to null for that.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Application>("AuthorizationDataModel.AuthorizationApplication", "Application", value);
                }
            }
        }

        #endregion

    }

    #region metadata
    /// <summary>
    /// Annotation rules applied through MetadataType. Each string is Required, which rejects null,
    /// empty and whitespace-only input, and {0} in the messages becomes the Display name.
    /// </summary>
    public class AuthorizationMetadata
    {
        /// <summary>
        /// CorporateId must be 5 to 20 characters, so 'AB12' (4) fails and 'AB123' (5) passes.
        /// </summary>
        [DataType(DataType.Text)]
        [Display(Name = "Corporate identifier")]
        [StringLength(20, MinimumLength = 5, ErrorMessage = "{0} must be between 5 and 20 characters.")]
        [Required(ErrorMessage = "Almost one {0} is required ")]
        public string CorporateId { get; set; }
        /// <summary>
        /// Pcc allows only 3 to 5 characters: 'AB' fails, 'ABC' through 'ABCDE' pass, and 'ABCDEF'
        /// fails.
        /// </summary>
        [Required(ErrorMessage = "Almost one {0} is required ")]
        [DataType(DataType.Text)]
        [StringLength(5, MinimumLength = 3, ErrorMessage = "{0} must be between 3 and 5 characters.")]
        [Display(Name = "Pseudo City Code")]
        public string Pcc { get; set; }
        /// <summary>
        /// ClientId must be 8 to 10 characters; a 7-character id gets 'Client identifier must be
        /// between 8 and 10 characters.'
        /// </summary>
        [DataType(DataType.Text)]
        [Required(ErrorMessage = "Almost one {0} is required ")]
        [StringLength(10, MinimumLength = 8, ErrorMessage = "{0} must be between 8 and 10 characters.")]
        [Display(Name = "Client identifier")]
        public string ClientId { get; set; }
        /// <summary>
        /// AppVersion must be 3 to 20 characters, so '1.0' passes and '10' fails.
        /// </summary>
        [Display(Name = "Application version")]
        [DataType(DataType.Text)]
        [StringLength(20, MinimumLength = 3, ErrorMessage = "{0} must be between 3 and 20 characters.")]
        [Required(ErrorMessage = "Almost one {0} is required ")]
        public string AppVersion { get; set; }
        /// <summary>
        /// A bool always holds a value, so Authorized needs no Required rule; only a display name
        /// is given.
        /// </summary>
        [Display(Name = "Authorized")]
        public bool Authorized { get; set; }
    }
    #endregion
}
