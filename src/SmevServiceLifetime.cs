/*
 * Hosts the SMEV server as a Windows service by tying AppService to the service start and stop
 * events. Main registers AppService only as its concrete type, so the host does not run it as a
 * hosted service; this lifetime starts it on service start and waits for it to finish on service
 * stop.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.WindowsServices;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Smev.Server;

namespace SMEVService
{
    public partial class SmevServiceLifetime : WindowsServiceLifetime
    {
        private readonly IHostedService _service;

        public SmevServiceLifetime(AppService service, IHostEnvironment environment, IHostApplicationLifetime applicationLifetime, ILoggerFactory loggerFactory, IOptions<HostOptions> optionsAccessor)
            : base(environment, applicationLifetime, loggerFactory, optionsAccessor)
        {
            _service = service;
        }

        protected override void OnStart(string[] args)
        {
            // StartAsync returns as soon as the server task is queued, so this wait does not hold
            // up service start.
            _service.StartAsync(default).Wait();
            base.OnStart(args);
        }

        protected override void OnStop()
        {
            // Blocks until the server task ends, so base.OnStop runs only after the server has
            // stopped.
            _service.StopAsync(default).Wait();
            base.OnStop();
        }

        static void Main() => Host.CreateDefaultBuilder()
            .ConfigureServices(services => services.AddSingleton<AppService>().AddSingleton<IHostLifetime, SmevServiceLifetime>())
            .Build().Run();
    }
}
