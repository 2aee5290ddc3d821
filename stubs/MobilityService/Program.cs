// Stand-in for the fleet web service MultiMobilityControl: answers its SOAP 1.1 calls over HTTPS
// at /MultiMobilityControl.svc with the app's own contract and message classes.
// Usage: MobilityService [--port N] [--cert-pem PATH]   (port 5443 by default; 0 picks a free one)
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using MobilityService;

int port = 5443;
string pemPath = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    else if (args[i] == "--cert-pem") pemPath = args[i + 1];
}
pemPath ??= Path.Combine(Path.GetTempPath(), $"mobility-service-{port}.pem");

// A self-signed certificate for localhost; the app's process trusts its PEM through SSL_CERT_FILE.
var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256);
var names = new SubjectAlternativeNameBuilder();
names.AddDnsName("localhost");
names.AddIpAddress(IPAddress.Loopback);
request.CertificateExtensions.Add(names.Build());
request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
File.WriteAllText(pemPath, cert.ExportCertificatePem());
Console.WriteLine($"Certificate: {pemPath}");

Store store;
using (var seed = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "seed.xml")))
{
    store = (Store)new XmlSerializer(typeof(Store)).Deserialize(seed);
}
var service = new MobilityControl(store);

// Each operation of the contract, by its SOAP action: the method and the converters of its messages.
const string ns = "PortableApp.MultiDriverWCF";
var operations = typeof(MultiMobilityControl).GetMethods().ToDictionary(
    m => m.GetCustomAttribute<OperationContractAttribute>().Action,
    m => (Method: m,
          In: TypedMessageConverter.Create(m.GetParameters()[0].ParameterType, m.GetCustomAttribute<OperationContractAttribute>().Action, ns),
          Out: TypedMessageConverter.Create(m.ReturnType, m.GetCustomAttribute<OperationContractAttribute>().ReplyAction, ns)));

var builder = WebApplication.CreateSlimBuilder();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, o => o.UseHttps(cert)));
var app = builder.Build();

app.MapPost("/MultiMobilityControl.svc", async (HttpContext context) =>
{
    var body = new MemoryStream();
    await context.Request.Body.CopyToAsync(body);
    string action = context.Request.Headers["SOAPAction"].ToString().Trim('"');
    Message reply;
    try
    {
        if (!operations.TryGetValue(action, out var op))
        {
            throw new ActionNotSupportedException("Unknown action " + action);
        }
        var message = Message.CreateMessage(XmlDictionaryReader.CreateTextReader(body.ToArray(), XmlDictionaryReaderQuotas.Max), int.MaxValue, MessageVersion.Soap11);
        object response;
        lock (service)
        {
            response = op.Method.Invoke(service, new[] { op.In.FromMessage(message) });
        }
        reply = op.Out.ToMessage(response, MessageVersion.Soap11);
        reply.Headers.Action = null;
    }
    catch (Exception e)
    {
        string reason = (e as TargetInvocationException)?.InnerException?.Message ?? e.Message;
        Console.WriteLine($"FAULT {action}: {reason}");
        reply = Message.CreateMessage(MessageVersion.Soap11, FaultCode.CreateSenderFaultCode(null), reason, null);
        context.Response.StatusCode = 500;
    }
    var output = new MemoryStream();
    using (var writer = XmlDictionaryWriter.CreateTextWriter(output, new UTF8Encoding(false), false))
    {
        reply.WriteMessage(writer);
    }
    context.Response.ContentType = "text/xml; charset=utf-8";
    await context.Response.Body.WriteAsync(output.ToArray());
});

await app.StartAsync();
var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
Console.WriteLine($"Listening on {address.Replace("127.0.0.1", "localhost")}/MultiMobilityControl.svc");
await app.WaitForShutdownAsync();
