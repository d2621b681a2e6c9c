/*
 * Entity for an application record with a numeric key, a description and an application key, plus
 * the collection of Authorization entities tied to it through the AuthorizationApplication
 * association. Scalar setters follow the same hook, notice, validated write, notice, hook order as
 * the other entities, and CreateApplication sets the three scalars through them.
 * ApplicationMetadata attaches required and length rules that annotation-based validation applies
 * to the two strings.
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
    [MetadataType(typeof(ApplicationMetadata))]
    #endregion
    [ EdmEntityTypeAttribute(NamespaceName="AuthorizationDataModel", Name="Application")]
    public partial class Application : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Application object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="applicationKey">Initial value of the ApplicationKey property.</param>
        public static Application CreateApplication(int id, string description, string applicationKey)
        {
            // Only scalars are set here. The Authorization collection starts empty and is filled
            // either by adding entities to it or through each Authorization's Application
            // reference.
            Application application = new Application();
            application.Id = id;
            application.Description = description;
            application.ApplicationKey = applicationKey;
            return application;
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
        public string ApplicationKey
        {
            get
            {
                return _ApplicationKey;
            }
            set
            {
                OnApplicationKeyChanging(value);
                ReportPropertyChanging("ApplicationKey");
                _ApplicationKey = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ApplicationKey");
                OnApplicationKeyChanged();
            }
        }
        private string _ApplicationKey;
        partial void OnApplicationKeyChanging(string value);
        partial void OnApplicationKeyChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the collection out of XML and SOAP output, while
        /// DataMember keeps it in data contract output. There, IsReference on both ends handles the
        /// cycle back through Authorization.Application.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("AuthorizationDataModel", "AuthorizationApplication", "Authorization")]
        public EntityCollection<Authorization> Authorization
        {
            get
            {
                // The relationship manager returns the collection for the Authorization end of
                // AuthorizationApplication. Adding to it also sets the Application reference on
                // the added Authorization.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Authorization>("AuthorizationDataModel.AuthorizationApplication", "Authorization");
            }
            set
            {
                // A null assignment is ignored. A non-null collection is installed as this end of
                // the relationship, as happens when a serializer restores the entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Authorization>("AuthorizationDataModel.AuthorizationApplication", "Authorization", value);
                }
            }
        }

        #endregion

    }

    #region metadata
    public class ApplicationMetadata
    {
        /// <summary>
        /// Description must be present and 1 to 1024 characters long. Required also rejects an
        /// empty or whitespace-only string, and {0} in each message becomes the Display name.
        /// </summary>
        [DataType(DataType.MultilineText)]
        [StringLength(1024, MinimumLength = 1, ErrorMessage = "{0} must be between 1 and 1024 characters.")]
        [Display(Name = "Description")]
        [Required(ErrorMessage = "Almost one {0} is required ")]
        public string Description { get; set; }
        /// <summary>
        /// ApplicationKey must be 5 to 20 characters: 'APP01' passes, while 'APP1' fails the
        /// StringLength check with 'Application Key must be between 5 and 20 characters.'
        /// </summary>
        [Required(ErrorMessage = "Almost one {0} is required ")]
        [Display(Name = "Application Key")]
        [DataType(DataType.Text)]
        [StringLength(20, MinimumLength = 5, ErrorMessage = "{0} must be between 5 and 20 characters.")]
        public string ApplicationKey { get; set; }
    }
    #endregion
}
