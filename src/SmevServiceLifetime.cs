using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.WindowsServices;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Serilog.Events;
using Smev.Server;

namespace SMEVService
{
    public partial class SmevServiceLifetime : WindowsServiceLifetime
    {
        /// <summary>
        /// Hosted service driven by Windows service start and stop through this lifetime.
        /// </summary>
        private readonly IHostedService _service;
    }
}
