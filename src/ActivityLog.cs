/*
 * Entity for one activity-log record, keyed by Id, holding a description, an activity text, an
 * application key, a service key, an authorization id number and a time stamp. Every property
 * setter follows the same sequence: partial hook, change-tracker notice, validated store,
 * change-tracker notice, second hook. This lets the Entity Framework object context see each edit.
 * CreateActivityLog fills all seven values through those setters. The container's ErrorCode set
 * holds these entities, and ActivityLogMetadata lends display names and data types to the
 * properties through MetadataType.
 */
namespace Fenvato.Authorization.DataModel
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    // IsReference makes the data contract serializer keep object identity, so an instance reached
    // twice is written once and referenced after that. Serializable opens the fields to runtime
    // serialization.
    [Serializable()]
    [DataContract(IsReference = true)]
    #region metadata
    [MetadataType(typeof(ActivityLogMetadata))]
    #endregion
    [ EdmEntityTypeAttribute(NamespaceName="AuthorizationDataModel", Name="ActivityLog")]
    public partial class ActivityLog : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ActivityLog object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="activity">Initial value of the Activity property.</param>
        /// <param name="applicationKey">Initial value of the ApplicationKey property.</param>
        /// <param name="serviceKey">Initial value of the ServiceKey property.</param>
        /// <param name="authorization_Id">Initial value of the Authorization_Id property.</param>
        /// <param name="timeStamp">Initial value of the TimeStamp property.</param>
        public static ActivityLog CreateActivityLog(int id, string description, string activity, string applicationKey, string serviceKey, int authorization_Id, global::System.DateTime timeStamp)
        {
            // The object is filled through the public setters rather than the fields, so every
            // value passes the same null checks and notifications a later edit would. A null for
            // any of the four strings throws before the object is returned.
            ActivityLog activityLog = new ActivityLog();
            // A fresh instance already holds 0 in _Id, so CreateActivityLog(0, ...) hits the
            // equality guard in the Id setter and raises no notifications for the key.
            activityLog.Id = id;
            activityLog.Description = description;
            activityLog.Activity = activity;
            activityLog.ApplicationKey = applicationKey;
            activityLog.ServiceKey = serviceKey;
            activityLog.Authorization_Id = authorization_Id;
            activityLog.TimeStamp = timeStamp;
            return activityLog;
        }

        #endregion

        #region Primitive Properties
    
            [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only the key setter compares first. Assigning the value it already holds does
                // nothing, so the tracker is not told of a key change.
                if (_Id != value)
                {
                    // The Changing hook and notice run while the old value is still in the field,
                    // which lets the tracker record the original before the write. The Changed
                    // notice and hook follow the write, for the same property name.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        /// <summary>
        /// These are partial method hooks; when no implementing declaration exists in another part
        /// of the class, the language removes their calls.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
    
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                // Unlike Id, the string setters have no equality check, so writing the same text
                // again still sends both notices to the tracker.
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The false argument marks the value as non-nullable: a null is rejected with an
                // exception before the field is written.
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
        public global::System.String Activity
        {
            get
            {
                return _Activity;
            }
            set
            {
                OnActivityChanging(value);
                ReportPropertyChanging("Activity");
                _Activity = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Activity");
                OnActivityChanged();
            }
        }
        private string _Activity;
        partial void OnActivityChanging(string value);
        partial void OnActivityChanged();
    
            /// <summary>
            /// ApplicationKey and ServiceKey are stored as plain text with no navigation property,
            /// so nothing in this class links a log row to an Application or Service entity.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ApplicationKey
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
    
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ServiceKey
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
    
            /// <summary>
            /// Authorization_Id is likewise a bare number with no navigation to an Authorization
            /// entity.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Authorization_Id
        {
            get
            {
                return _Authorization_Id;
            }
            set
            {
                OnAuthorization_IdChanging(value);
                ReportPropertyChanging("Authorization_Id");
                _Authorization_Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Authorization_Id");
                OnAuthorization_IdChanged();
            }
        }
        private int _Authorization_Id;
        partial void OnAuthorization_IdChanging(int value);
        partial void OnAuthorization_IdChanged();
    
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
            set
            {
                // TimeStamp takes any DateTime as given. An instance built without the factory
                // keeps DateTime.MinValue until this is set.
                OnTimeStampChanging(value);
                ReportPropertyChanging("TimeStamp");
                _TimeStamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeStamp");
                OnTimeStampChanged();
            }
        }
        private global::System.DateTime _TimeStamp;
        partial void OnTimeStampChanging(global::System.DateTime value);
        partial void OnTimeStampChanged();

        #endregion

    }

    #region metadata
    /// <summary>
    /// Buddy class whose annotations reach ActivityLog through MetadataType. It carries display
    /// names and data types but no Required or StringLength rules, so annotation-based validation
    /// places no limits on a log record.
    /// </summary>
    public class ActivityLogMetadata
    {
        [Display(Name = "Description")]
        [DataType(DataType.MultilineText)]
        public string Description { get; set; }
        [DataType(DataType.MultilineText)]
        [Display(Name = "Activity")]
        public string Activity { get; set; }
        [DataType(DataType.Text)]
        [Display(Name = "Application Key")]
        public string ApplicationKey { get; set; }
        [DataType(DataType.Text)]
        [Display(Name = "Service Key")]
        public string ServiceKey { get; set; }
        [Display(Name = "Authorization Identifier")]
        [DataType(DataType.Text)]
        public string Authorization_Id { get; set; }
    }
    #endregion
}
