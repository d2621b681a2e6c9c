/*
 * Entity for a service record, keyed by Id, holding a description, a service key and a public and
 * private key, with the Authorizations collection as the one-to-many side of AuthorizationService.
 * CreateService fills all five scalars through the setters, which share the hook, notice,
 * validated write, notice, hook order of the other entities. ServiceMetadata supplies display and
 * validation rules for Description, ServiceKey and PublicKey.
 */
namespace Fenvato.Authorization.DataModel
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    // Service with its key pair. Many Authorization rows point to one Service through
    // AuthorizationService. PrivateKey carries no DataMember, so it stays out of each serialized
    // Service.
    [Serializable()]
    [DataContract(IsReference = true)]
    #region metadata
    [MetadataType(typeof(ServiceMetadata))]
    #endregion
    [ EdmEntityTypeAttribute(NamespaceName="AuthorizationDataModel", Name="Service")]
    public partial class Service : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Service object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="privateKey">Initial value of the PrivateKey property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="serviceKey">Initial value of the ServiceKey property.</param>
        /// <param name="publicKey">Initial value of the PublicKey property.</param>
        public static Service CreateService(int id, string privateKey, string description, string serviceKey, string publicKey)
        {
            Service service = new Service();
            service.Id = id;
            // PrivateKey is set through its setter like the rest, so a null private key throws
            // even though the field is left out of data contract output.
            service.PrivateKey = privateKey;
            service.Description = description;
            service.ServiceKey = serviceKey;
            service.PublicKey = publicKey;
            return service;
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
    
        /// <summary>
        /// Because this property has no DataMember, a Service rebuilt by the data contract
        /// serializer has PrivateKey null until it is set or reloaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string PrivateKey
        {
            get
            {
                return _PrivateKey;
            }
            set
            {
                OnPrivateKeyChanging(value);
                ReportPropertyChanging("PrivateKey");
                // Non-nullable like the other strings: null throws, but an empty string is
                // accepted, and ServiceMetadata sets no rule for PrivateKey at all.
                _PrivateKey = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PrivateKey");
                OnPrivateKeyChanged();
            }
        }
        private string _PrivateKey;
        partial void OnPrivateKeyChanging(string value);
        partial void OnPrivateKeyChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private string _Description;
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string ServiceKey
        {
            get
            {
                return _ServiceKey;
            }
            set
            {
                OnServiceKeyChanging(value);
                ReportPropertyChanging("ServiceKey");
                _ServiceKey = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ServiceKey");
                OnServiceKeyChanged();
            }
        }
        private string _ServiceKey;
        partial void OnServiceKeyChanging(string value);
        partial void OnServiceKeyChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string PublicKey
        {
            get
            {
                return _PublicKey;
            }
            set
            {
                OnPublicKeyChanging(value);
                ReportPropertyChanging("PublicKey");
                // The setter only rejects null. ServiceMetadata adds no Required or length rule,
                // so an empty public key passes both the setter and validation.
                _PublicKey = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PublicKey");
                OnPublicKeyChanged();
            }
        }
        private string _PublicKey;
        partial void OnPublicKeyChanging(string value);
        partial void OnPublicKeyChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Kept in data contract output but not in XML or SOAP output. IsReference on Service and
        /// Authorization lets the Services-to-Authorizations cycle serialize without repeating
        /// objects.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("AuthorizationDataModel", "AuthorizationService", "Authorization")]
        public EntityCollection<Authorization> Authorizations
        {
            get
            {
                // Returns the collection for the Authorization end of AuthorizationService. Adding
                // an Authorization here sets that Authorization's Services reference to this
                // Service, and removing it clears that reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Authorization>("AuthorizationDataModel.AuthorizationService", "Authorization");
            }
            set
            {
                // A null is ignored. A non-null collection becomes this end of the relationship,
                // as when a serializer restores the entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Authorization>("AuthorizationDataModel.AuthorizationService", "Authorization", value);
                }
            }
        }

        #endregion

    }

    #region metadata
    /// <summary>
    /// Buddy class for Service annotations. Id and PrivateKey have no entry, so annotation-based
    /// validation checks neither.
    /// </summary>
    public class ServiceMetadata
    {
        /// <summary>
        /// Description is required and must be 1 to 1024 characters, with 'Description' as the name
        /// put into {0}.
        /// </summary>
        [StringLength(1024, MinimumLength = 1, ErrorMessage = "{0} must be between 1 and 1024 characters.")]
        [Display(Name = "Description")]
        [DataType(DataType.MultilineText)]
        [Required(ErrorMessage = "Almost one {0} is required ")]
        public string Description { get; set; }
        /// <summary>
        /// ServiceKey is capped lower than Application's key, at 5 to 15 characters, so a
        /// 16-character key fails here though it would fit ApplicationKey's limit of 20.
        /// </summary>
        [DataType(DataType.Text)]
        [Display(Name = "Service Key")]
        [Required(ErrorMessage = "Almost one {0} is required ")]
        [StringLength(15, MinimumLength = 5, ErrorMessage = "{0} must be between 5 and 15 characters.")]
        public string ServiceKey { get; set; }
        /// <summary>
        /// PublicKey gets only a display name and a multiline text hint, with no presence or length
        /// check.
        /// </summary>
        [Display(Name = "Public Key")]
        [DataType(DataType.MultilineText)]
        public string PublicKey { get; set; }
    }
    #endregion
}
