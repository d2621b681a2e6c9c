namespace Fenvato.Authorization.DataModel
{
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    
    public partial class AuthorizationDataModelContainer : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new AuthorizationDataModelContainer object using the connection string found in the 'AuthorizationDataModelContainer' section of the application configuration file.
        /// </summary>
        public AuthorizationDataModelContainer()
            : base("name=AuthorizationDataModelContainer", "AuthorizationDataModelContainer")
        {
            // Every constructor turns lazy loading on, so navigation properties query on first
            // access. That needs this context undisposed, otherwise the access throws.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new AuthorizationDataModelContainer object.
        /// </summary>
        public AuthorizationDataModelContainer(string connectionString)
            : base(connectionString, "AuthorizationDataModelContainer")
        {
            // connectionString may be "name=..." or a full EntityClient string carrying metadata,
            // provider and provider connection string.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new AuthorizationDataModelContainer object.
        /// </summary>
        public AuthorizationDataModelContainer(EntityConnection connection)
            : base(connection, "AuthorizationDataModelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion
        #region ObjectSet Properties
    
        /// <summary>
        /// Returns a typed ObjectSet representing the Service EntityType.
        /// </summary>
        public ObjectSet<Service> Service
        {
            get
            {
                // Each set is created once per context and then reused. The name string must equal
                // the entity set name in the model.
                if ((_Service == null))
                {
                    _Service = base.CreateObjectSet<Service>("Service");
                }
                return _Service;
            }
        }
        private ObjectSet<Service> _Service;
    
        /// <summary>
        /// Returns a typed ObjectSet representing the Authorization EntityType.
        /// </summary>
        public ObjectSet<Authorization> Authorization
        {
            get
            {
                if ((_Authorization == null))
                {
                    _Authorization = base.CreateObjectSet<Authorization>("Authorization");
                }
                return _Authorization;
            }
        }
        private ObjectSet<Authorization> _Authorization;
    
        /// <summary>
        /// Returns a typed ObjectSet representing the Application EntityType.
        /// </summary>
        public ObjectSet<Application> Application
        {
            get
            {
                if ((_Application == null))
                {
                    _Application = base.CreateObjectSet<Application>("Application");
                }
                return _Application;
            }
        }
        private ObjectSet<Application> _Application;
    
        /// <summary>
        /// Returns a typed ObjectSet representing the ActivityLog EntityType.
        /// </summary>
        public ObjectSet<ActivityLog> ErrorCode
        {
            get
            {
                // The ActivityLog entity set is named ErrorCode, so log rows are reached under
                // that name here, not under ActivityLog.
                if ((_ErrorCode == null))
                {
                    _ErrorCode = base.CreateObjectSet<ActivityLog>("ErrorCode");
                }
                return _ErrorCode;
            }
        }
        private ObjectSet<ActivityLog> _ErrorCode;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Service EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToService(Service service)
        {
            // AddObject puts the entity, and any related entities not yet tracked, into the Added
            // state. Nothing is written until SaveChanges.
            base.AddObject("Service", service);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the Authorization EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToAuthorization(Authorization authorization)
        {
            base.AddObject("Authorization", authorization);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the Application EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToApplication(Application application)
        {
            base.AddObject("Application", application);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the ErrorCode EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToErrorCode(ActivityLog activityLog)
        {
            base.AddObject("ErrorCode", activityLog);
        }

        #endregion
    }
}
