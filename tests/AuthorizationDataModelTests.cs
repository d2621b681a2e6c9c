/*
 * Tests the data model on SQLite: saving and reading entities, following and clearing
 * associations, logging activity, DataContractSerializer round trips, validation messages and null
 * rejection. The static constructor registers the provider and the metadata description providers
 * once. xUnit makes a new instance for each test, so the instance constructor gives every test its
 * own empty file built from the shipped schema. That is why Single() works without filters. Tests
 * that save do so in one container and assert in another, so the values come from the file and not
 * from tracked objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Fenvato.Authorization.DataModel;
using Xunit;

namespace Fenvato.Authorization.DataModel.Tests
{
    public class AuthorizationDataModelTests
    {
        // The test host reads no App.config: the SQLite provider's factory and services are
        // registered in code, and each test opens a fresh file made from the shipped schema.
        static AuthorizationDataModelTests()
        {
            DbProviderFactories.RegisterFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            // The Loaded handler adds a resolver that answers DbProviderServices requests for this
            // invariant name with the SQLite services and overrides any config file. It has to be
            // attached before EF loads its configuration, and the static constructor runs before
            // any test builds a container.
            DbConfiguration.Loaded += (_, e) => e.AddDependencyResolver(new SingletonDependencyResolver<DbProviderServices>((DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)), "System.Data.SQLite.EF6"), true);
            // Every entity type gets the metadata-aware description provider, so Errors can read
            // the rules of any of them.
            foreach (var type in new[] { typeof(Application), typeof(Service), typeof(Authorization), typeof(ActivityLog) })
            {
                TypeDescriptor.AddProviderTransparent(new AssociatedMetadataTypeTypeDescriptionProvider(type), type);
            }
        }

        /// <summary>
        /// Entity connection string for this test's own file. Every container in the test is built
        /// from it.
        /// </summary>
        private readonly string connectionString;

        public AuthorizationDataModelTests()
        {
            // A GUID in N format makes the path unique for each test, so no test sees rows saved
            // by another.
            var file = Path.Combine(Path.GetTempPath(), "authorization-" + Guid.NewGuid().ToString("N") + ".db");
            using (var store = new SQLiteConnection("Data Source=" + file))
            {
                store.Open();
                using var schema = store.CreateCommand();
                schema.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AuthorizationDataModel.sql"));
                schema.ExecuteNonQuery();
            }
            // The metadata part names the three mapping resources, and the provider name must
            // match the one registered above. The inner Data Source is quoted because it sits
            // inside the outer string.
            connectionString = "metadata=res://*/AuthorizationDataModel.csdl|res://*/AuthorizationDataModel.ssdl|res://*/AuthorizationDataModel.msl;provider=System.Data.SQLite.EF6;provider connection string=\"Data Source=" + file + "\"";
        }

        [Fact]
        public void ApplicationsAndServicesAreSavedAndReadBack()
        {
            using (var container = new AuthorizationDataModelContainer(connectionString))
            {
                container.AddToApplication(Application.CreateApplication(0, "Customer portal", "PORTAL01"));
                container.AddToService(Service.CreateService(0, "private", "Booking service", "BOOKING", "public"));
                container.SaveChanges();
            }
            // A second container reads from the file. Single also shows that exactly one row of
            // each type was saved.
            using (var container = new AuthorizationDataModelContainer(connectionString))
            {
                var application = container.Application.Single();
                Assert.Equal(("Customer portal", "PORTAL01"), (application.Description, application.ApplicationKey));
                var service = container.Service.Single();
                Assert.Equal(("private", "Booking service", "BOOKING", "public"), (service.PrivateKey, service.Description, service.ServiceKey, service.PublicKey));
            }
        }

        /// <summary>
        /// Only the authorization is added. The new service and application are saved through its
        /// links in the same SaveChanges, and the returned Id is the key the entity carries
        /// afterwards.
        /// </summary>
        private int SaveLinkedAuthorization()
        {
            using var container = new AuthorizationDataModelContainer(connectionString);
            var authorization = Authorization.CreateAuthorization(0, "ACME01", "NYC", "CLIENT001", "1.0.0", true);
            authorization.Services = Service.CreateService(0, "private", "Booking service", "BOOKING", "public");
            authorization.Application = Application.CreateApplication(0, "Customer portal", "PORTAL01");
            container.AddToAuthorization(authorization);
            container.SaveChanges();
            return authorization.Id;
        }

        [Fact]
        public void AuthorizationLinksAreFollowedBothWaysChangedAndCleared()
        {
            var id = SaveLinkedAuthorization();
            using (var container = new AuthorizationDataModelContainer(connectionString))
            {
                var authorization = container.Authorization.Single(a => a.Id == id);
                Assert.Equal(("ACME01", "NYC", "CLIENT001", "1.0.0", true), (authorization.CorporateId, authorization.Pcc, authorization.ClientId, authorization.AppVersion, authorization.Authorized));
                Assert.Equal("BOOKING", authorization.Services.ServiceKey);
                Assert.Equal("PORTAL01", authorization.Application.ApplicationKey);
                // Assert.Same shows that both ends of each association reach the one tracked
                // instance, not a second copy.
                Assert.Same(authorization, authorization.Services.Authorizations.Single());
                Assert.Same(authorization, authorization.Application.Authorization.Single());
                authorization.Authorized = false;
                // Clearing Services removes only the service link. After the save the service row
                // still exists with no authorizations, and the application link is unchanged.
                authorization.Services = null;
                container.SaveChanges();
            }
            using (var container = new AuthorizationDataModelContainer(connectionString))
            {
                var authorization = container.Authorization.Single(a => a.Id == id);
                Assert.False(authorization.Authorized);
                Assert.Null(authorization.Services);
                Assert.Equal("PORTAL01", authorization.Application.ApplicationKey);
                Assert.Empty(container.Service.Single().Authorizations);
            }
        }

        [Fact]
        public void ActivityIsLoggedIntoErrorCodeThroughAnEntityConnection()
        {
            var timeStamp = new DateTime(2026, 12, 13, 10, 30, 0);
            // This container is built from an EntityConnection instead of a string. The
            // Authorization_Id of 7 is read back as given, though the fresh file holds no
            // authorization with that key.
            using (var container = new AuthorizationDataModelContainer(new EntityConnection(connectionString)))
            {
                container.AddToErrorCode(ActivityLog.CreateActivityLog(0, "Access revoked", "Revoke", "PORTAL01", "BOOKING", 7, timeStamp));
                container.SaveChanges();
            }
            using (var container = new AuthorizationDataModelContainer(new EntityConnection(connectionString)))
            {
                var entry = container.ErrorCode.Single();
                Assert.Equal(("Access revoked", "Revoke", "PORTAL01", "BOOKING", 7, timeStamp), (entry.Description, entry.Activity, entry.ApplicationKey, entry.ServiceKey, entry.Authorization_Id, entry.TimeStamp));
            }
        }

        [Fact]
        public void AuthorizationGoesThroughDataContractSerializerWithItsLinks()
        {
            SaveLinkedAuthorization();
            using (var container = new AuthorizationDataModelContainer(connectionString))
            {
                var serializer = new DataContractSerializer(typeof(Authorization));
                using var message = new MemoryStream();
                serializer.WriteObject(message, container.Authorization.Single());
                message.Position = 0;
                var received = (Authorization)serializer.ReadObject(message);
                Assert.Equal(("ACME01", "CLIENT001", true), (received.CorporateId, received.ClientId, received.Authorized));
                // The received service carries its key and public key, but PrivateKey comes back
                // null.
                Assert.Equal(("BOOKING", null, "public"), (received.Services.ServiceKey, received.Services.PrivateKey, received.Services.PublicKey));
                Assert.Equal("PORTAL01", received.Application.ApplicationKey);
                // The received service's collection holds the received authorization itself, so
                // the back-reference survives the round trip.
                Assert.Same(received, received.Services.Authorizations.Single());
            }
        }

        // Reads one property's rules as an editing screen does: through TypeDescriptor, which
        // carries the [MetadataType] class's attributes, with the [Display] name in the messages.
        private static List<string> Errors(object entity, string member)
        {
            // Throws if member is not a property of entity or does not have exactly one Display
            // attribute.
            var property = TypeDescriptor.GetProperties(entity)[member];
            var context = new ValidationContext(entity) { MemberName = member, DisplayName = property.Attributes.OfType<DisplayAttribute>().Single().GetName() };
            var results = new List<ValidationResult>();
            Validator.TryValidateValue(property.GetValue(entity), context, results, property.Attributes.OfType<ValidationAttribute>());
            return results.Select(r => r.ErrorMessage).ToList();
        }

        [Fact]
        public void MetadataRulesCheckFieldsByTheirDisplayNames()
        {
            // APP1 has four characters, one under the minimum of five. APP01, at five, passes.
            Assert.Equal(new[] { "Application Key must be between 5 and 20 characters." }, Errors(Application.CreateApplication(0, "Portal", "APP1"), "ApplicationKey"));
            Assert.Empty(Errors(Application.CreateApplication(0, "Portal", "APP01"), "ApplicationKey"));
            // Sixteen S characters exceed the service key's maximum of fifteen.
            Assert.Equal(new[] { "Service Key must be between 5 and 15 characters." }, Errors(Service.CreateService(0, "", "Booking", new string('S', 16), ""), "ServiceKey"));

            // AB has two characters against a Pcc minimum of three, and CLIENT0 has seven against
            // a ClientId minimum of eight.
            var authorization = Authorization.CreateAuthorization(0, "ACME01", "AB", "CLIENT0", "1.0.0", true);
            Assert.Equal(new[] { "Pseudo City Code must be between 3 and 5 characters." }, Errors(authorization, "Pcc"));
            Assert.Equal(new[] { "Client identifier must be between 8 and 10 characters." }, Errors(authorization, "ClientId"));
            authorization.Pcc = "ABCDEF";
            Assert.Single(Errors(authorization, "Pcc"));
            // ABC12 at five characters and CLIENT01 at eight sit on the bounds and pass.
            authorization.Pcc = "ABC12";
            authorization.ClientId = "CLIENT01";
            Assert.Empty(Errors(authorization, "Pcc"));
            Assert.Empty(Errors(authorization, "ClientId"));

            // Three spaces fail only the required rule, since a length of three lies within 1 to
            // 1024. 1024 characters pass and 1025 fail the length rule.
            Assert.Equal(new[] { "Almost one Description is required " }, Errors(Application.CreateApplication(0, "   ", "APP01"), "Description"));
            Assert.Empty(Errors(Application.CreateApplication(0, new string('d', 1024), "APP01"), "Description"));
            Assert.Equal(new[] { "Description must be between 1 and 1024 characters." }, Errors(Application.CreateApplication(0, new string('d', 1025), "APP01"), "Description"));
        }

        [Fact]
        public void NullStringThroughFactoryOrSetterThrowsConstraintException()
        {
            // Both factories and a plain setter reject a null string with ConstraintException.
            Assert.Throws<ConstraintException>(() => Authorization.CreateAuthorization(0, null, "NYC", "CLIENT001", "1.0.0", true));
            Assert.Throws<ConstraintException>(() => ActivityLog.CreateActivityLog(0, "Access revoked", null, "PORTAL01", "BOOKING", 1, DateTime.Now));
            var service = Service.CreateService(0, "private", "Booking service", "BOOKING", "public");
            Assert.Throws<ConstraintException>(() => service.PublicKey = null);
            // The rejected assignment leaves the earlier value in place.
            Assert.Equal("public", service.PublicKey);
        }
    }
}
