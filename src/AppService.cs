/*
 * Runs the SMEV server on a background task and stops it by cancellation. StartAsync hands the
 * current configuration and a shared token to Starter.Start on the thread pool, and StopAsync
 * cancels that token and returns the running task for the caller to wait on.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Smev.Server;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SMEVService
{
    public partial class AppService : IHostedService, IDisposable
    {
        private readonly ILogger _logger;
        private readonly IOptionsMonitor<Smev.Server.Configuration> _smevConfig;
        private Task _executingTask;
        private Starter starter;
        private readonly CancellationTokenSource _stoppingCts =
                   new CancellationTokenSource();

        public AppService(ILogger<AppService> logger, IOptionsMonitor<Configuration> smevConfig)
        {
            _logger = logger;
            _smevConfig = smevConfig;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            _logger.LogInformation("Starting SMEV server");
            starter = new Starter();
            // CurrentValue is read once here, so configuration changes made after start do not
            // reach the running server.
            _executingTask = Task.Run(() => starter.Start(_smevConfig.CurrentValue, _stoppingCts.Token));
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            _logger.LogInformation("Stopping SMEV server");
            _stoppingCts.Cancel();
            // Returning the server task rather than a completed one makes a waiting caller block
            // until Start sees cancellation and returns.
            return _executingTask;
        }

        public void Dispose() => _stoppingCts.Cancel();
    }
}
