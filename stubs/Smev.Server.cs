// Stand-in for Smev.Server.
namespace Smev.Server
{
    public class Configuration
    {
    }

    public class Starter
    {
        public void Start(Configuration configuration, System.Threading.CancellationToken token)
        {
            token.WaitHandle.WaitOne();
        }
    }
}
