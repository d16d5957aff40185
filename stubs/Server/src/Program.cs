// Stand-in for the self-completion survey server: starts SurveyServer on 127.0.0.1 only.
// Usage: Server <port> <folder>. The app sends every call over HTTPS (010 HttpRequestFactory.AppendHttp),
// so the server answers HTTPS with a self-signed certificate for 127.0.0.1/localhost kept in
// <folder>/server.pfx; <folder>/server.crt is that certificate as PEM, for a client to trust (for
// example SSL_CERT_FILE=<folder>/server.crt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Lormenia.Capi.Mobile.Common;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace SurveyServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 0;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage: Server <port> <folder>");
                Environment.Exit(2);
            }

            var app = Start(port, args[1]);
            Console.WriteLine($"Survey server on https://127.0.0.1:{port} serving {Path.GetFullPath(args[1])}");
            app.WaitForShutdown();
        }

        /// <summary>
        /// Starts listening and returns the running app (StopAsync ends it).
        /// </summary>
        public static WebApplication Start(int port, string folder)
        {
            var server = new SurveyServer(folder);
            var certificate = LoadCertificate(folder);

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(options =>
            {
                // Bug reports and media chunks travel as JSON with base64 content, past Kestrel's default body limit.
                options.Limits.MaxRequestBodySize = null;
                options.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(certificate));
            });

            var app = builder.Build();
            app.Run(context => Handle(server, context));
            app.Start();
            return app;
        }

        private static async Task Handle(SurveyServer server, HttpContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.Body, Encoding.UTF8))
            {
                body = await reader.ReadToEndAsync();
            }

            var query = request.Query.ToDictionary(q => q.Key, q => q.Value.ToString(), StringComparer.OrdinalIgnoreCase);
            var token = request.Headers.TryGetValue(CommonConstants.XLormeniaSelfCompletionToken, out var value) ? value.ToString() : null;

            var reply = server.Handle(request.Method, request.Path.Value.TrimStart('/'), query, token, body);

            context.Response.StatusCode = (int)reply.StatusCode;
            if (reply.StatusCode != HttpStatusCode.NoContent && reply.StatusCode != HttpStatusCode.NotModified)
            {
                context.Response.ContentType = reply.ContentType;
                await context.Response.Body.WriteAsync(reply.Body);
            }
        }

        private static X509Certificate2 LoadCertificate(string folder)
        {
            var pfxPath = Path.Combine(folder, "server.pfx");
            if (!File.Exists(pfxPath))
            {
                Directory.CreateDirectory(folder);
                using (var rsa = RSA.Create(2048))
                {
                    var request = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                    var names = new SubjectAlternativeNameBuilder();
                    names.AddIpAddress(IPAddress.Loopback);
                    names.AddDnsName("localhost");
                    request.CertificateExtensions.Add(names.Build());
                    request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
                    request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));

                    using (var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5)))
                    {
                        File.WriteAllBytes(pfxPath, certificate.Export(X509ContentType.Pfx));
                        File.WriteAllText(Path.Combine(folder, "server.crt"), certificate.ExportCertificatePem());
                    }
                }
            }

            return X509CertificateLoader.LoadPkcs12FromFile(pfxPath, null);
        }
    }
}
