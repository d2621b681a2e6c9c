// Example caller of the authorization data model: every job of the library, once, on a SQLite
// file beside the program (App.config names it and the SQLite provider's services).
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Fenvato.Authorization.DataModel;

// Runs each job of the data model in order against one SQLite file: builds the tables, saves
// linked applications, services and authorizations, reads the links both ways, revokes one, logs
// that, validates an entity and round-trips one through DataContractSerializer. Each numbered step
// opens a new container, so reads come from the file and not from objects tracked by an earlier
// step. authorizationId carries the first authorization's key from step 1 to the later steps. The
// factory must be registered before any connection opens.
DbProviderFactories.RegisterFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);

// Create the tables the first time: the library ships its store schema beside itself.
var entityConnectionString = ConfigurationManager.ConnectionStrings["AuthorizationDataModelContainer"].ConnectionString;
// EntityConnectionStringBuilder takes the inner provider connection string out of the entity
// connection string, so this plain SQLite connection opens the same file that the containers use.
using (var store = new SQLiteConnection(new EntityConnectionStringBuilder(entityConnectionString).ProviderConnectionString))
{
    store.Open();
    using var schema = store.CreateCommand();
    schema.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AuthorizationDataModel.sql"));
    schema.ExecuteNonQuery();
}

int authorizationId;
using (var container = new AuthorizationDataModelContainer())
{
    // 1. Two client applications and two services.
    var portal = Application.CreateApplication(0, "Customer portal", "PORTAL01");
    var mobile = Application.CreateApplication(0, "Mobile app", "MOBILE01");
    var booking = Service.CreateService(0, "booking-private-key", "Booking service", "BOOKING", "booking-public-key");
    var pricing = Service.CreateService(0, "pricing-private-key", "Pricing service", "PRICING", "pricing-public-key");
    container.AddToApplication(portal);
    container.AddToApplication(mobile);
    container.AddToService(booking);
    container.AddToService(pricing);

    // 2. Authorizations tying a corporate client to a service and an application.
    var first = Authorization.CreateAuthorization(0, "ACME01", "NYC", "CLIENT001", "1.0.0", true);
    first.Services = booking;
    first.Application = portal;
    var second = Authorization.CreateAuthorization(0, "ACME01", "LON", "CLIENT002", "2.1.0", true);
    second.Services = pricing;
    second.Application = mobile;
    container.AddToAuthorization(first);
    container.AddToAuthorization(second);
    // One SaveChanges writes both applications, both services and both authorizations with their
    // links. The Id values printed below are the ones the entities carry after this save.
    container.SaveChanges();
    authorizationId = first.Id;
    Console.WriteLine($"1. Saved applications {portal.Id} ({portal.ApplicationKey}), {mobile.Id} ({mobile.ApplicationKey}); services {booking.Id} ({booking.ServiceKey}), {pricing.Id} ({pricing.ServiceKey})");
}

using (var container = new AuthorizationDataModelContainer())
{
    // Counts every authorization row in the file. The loop below keeps only rows whose key is at
    // least that of the first authorization saved in step 1.
    Console.WriteLine($"2. Authorizations in the store: {container.Authorization.Count()}");
    foreach (var authorization in container.Authorization.Where(a => a.Id >= authorizationId).ToList())
    {
        Console.WriteLine($"   #{authorization.Id} {authorization.CorporateId} {authorization.Pcc} {authorization.ClientId} -> service {authorization.Services.ServiceKey}, application {authorization.Application.ApplicationKey}");
    }
    // The associations are read from both ends. Services and Application lead from the
    // authorization to one entity, and Authorizations and Authorization on that entity are the
    // collections that lead back.
    var first = container.Authorization.Single(a => a.Id == authorizationId);
    var service = first.Services;
    var application = first.Application;
    Console.WriteLine($"   Service {service.ServiceKey} has authorizations {string.Join(", ", service.Authorizations.Select(a => a.ClientId))}");
    Console.WriteLine($"   Application {application.ApplicationKey} has authorizations {string.Join(", ", application.Authorization.Select(a => a.ClientId))}");

    // 3. Revoke one authorization.
    first.Authorized = false;
    container.SaveChanges();
}

using (var container = new AuthorizationDataModelContainer())
{
    var revoked = container.Authorization.Single(a => a.Id == authorizationId);
    Console.WriteLine($"3. Authorization #{revoked.Id} read back with Authorized = {revoked.Authorized}");

    // 4. Log the revocation and list the log.
    container.AddToErrorCode(ActivityLog.CreateActivityLog(0, "Access revoked", "Revoke", revoked.Application.ApplicationKey, revoked.Services.ServiceKey, revoked.Id, DateTime.Now));
    container.SaveChanges();
    Console.WriteLine("4. Activity log:");
    // Orders the entries by key and loads them with ToList before printing. The s format writes
    // the time stamp as a sortable date and time.
    foreach (var entry in container.ErrorCode.OrderBy(l => l.Id).ToList())
    {
        Console.WriteLine($"   #{entry.Id} {entry.TimeStamp:s} {entry.Activity} {entry.ApplicationKey}/{entry.ServiceKey} authorization {entry.Authorization_Id}: {entry.Description}");
    }

    // 5. Check an application against its metadata rules, as an editing screen does.
    var invalid = Application.CreateApplication(0, "Kiosk", "APP1");
    // Makes TypeDescriptor report the attributes of the metadata class tied to Application, which
    // holds the Display and validation rules. This call must come before GetProperties below, or
    // the loop finds no rules to check.
    TypeDescriptor.AddProviderTransparent(new AssociatedMetadataTypeTypeDescriptionProvider(typeof(Application)), typeof(Application));
    Console.WriteLine($"5. Application key \"{invalid.ApplicationKey}\" checked:");
    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(invalid))
    {
        var display = property.Attributes.OfType<DisplayAttribute>().FirstOrDefault();
        // Uses the Display name in the messages, or the property name where a property has none.
        // For the four-character key APP1 this prints "Application Key must be between 5 and 20
        // characters."
        var context = new ValidationContext(invalid) { MemberName = property.Name, DisplayName = display?.GetName() ?? property.Name };
        var results = new System.Collections.Generic.List<ValidationResult>();
        Validator.TryValidateValue(property.GetValue(invalid), context, results, property.Attributes.OfType<ValidationAttribute>());
        results.ForEach(r => Console.WriteLine($"   {r.ErrorMessage}"));
    }

    // 6. Send an authorization with its service and application as WCF would.
    var serializer = new DataContractSerializer(typeof(Authorization));
    using var message = new MemoryStream();
    serializer.WriteObject(message, revoked);
    // Rewinds the stream after writing. Without this, ReadObject would start at the end of the
    // written bytes.
    message.Position = 0;
    var received = (Authorization)serializer.ReadObject(message);
    Console.WriteLine($"6. Received over DataContractSerializer ({message.Length} bytes): #{received.Id} {received.CorporateId} authorized {received.Authorized}, service {received.Services.ServiceKey}, application {received.Application.ApplicationKey}");
}
